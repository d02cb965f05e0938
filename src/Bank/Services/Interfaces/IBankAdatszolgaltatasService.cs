/*
 * Declares the asynchronous calls that send bank data and check a subscription for a given
 * identifier string.
 */
using System.Threading.Tasks;
using Konverter.Bank.Models;

namespace Konverter.Bank.Services.Interfaces
{
    public interface IBankAdatszolgaltatasService
    {
        Task<BankAdatszolgaltatasResponse> AdatokKuldeseAsync(BankAdatszolgaltatasRequest request);
        Task<BankiAdatfeldolgozasElofizetesResponse> ElofizetesEllenorzeseAsync(string adotorzsszam);
    }
}
