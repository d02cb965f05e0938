/*
 * Declares automatic filling of items: pairing payments with outgoing and incoming invoices, and
 * filling items from a company's conditions.
 */
using System.Collections.Generic;
using Konverter.Bank.Models;
using Konverter.Data.Entities;

namespace Konverter.Bank.Services.Interfaces
{
    public interface IBankiTetelFeltoltesService
    {
        /// <summary>
        /// Returns a set, so each item appears in it at most once.
        /// </summary>
        HashSet<BankiTetel> PenzugyiTeljesitesekParositasa(List<BankiTetel> bankiTetelek, List<Szamla> kimenoSzamlak, List<Szamla> bejovoSzamlak);
        int FeltetelekAlapjanFeltoltes(List<BankiTetel> bankiTetelek, Ceg ceg);
    }
}
