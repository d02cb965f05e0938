using System;
using System.Collections.Generic;
using Konverter.Bank.Models;
using Konverter.Data.Entities;

namespace Konverter.Bank.Services.Interfaces
{
    public interface IBankFeldolgozasService
    {
        /// <summary>
        /// Takes an item, its candidate invoices and the scoring settings and returns nothing, so
        /// any result lands on the objects passed in.
        /// </summary>
        void EgyezesMertekenekBeallitasa(BankiTetel bankiTetel, List<Szamla> szamlak, EgyezesVizsgalatBeallitas vizsgalatBeallitas);
        /// <summary>
        /// Links one invoice to one item and returns the payment that links them.
        /// </summary>
        PenzugyiTeljesites PenzugyiTeljesitesBankiTetelhezKapcsolasa(BankiTetel bankiTetel, Szamla szamla);
        (bool Eredmeny, List<string> NemTalalhato) AdatokEllenorzese<T, TSource>(List<T> dbfSorok, Func<BankiTetel, IEnumerable<TSource>> adatForras, Func<TSource, string> adatKivalasztas, Func<T, string> dbfSorMezo, List<BankiTetel> bankiTetelek);
        bool FeltetelMentese(bool feltetelBankszamlara, BankiTetel bankiTetel, Ceg ceg);
    }
}
