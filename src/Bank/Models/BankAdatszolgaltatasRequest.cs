/*
 * Plain data holder with only settable properties: several identifier and descriptive strings, an
 * optional BankImportFormatum, a DateTime and two int counts. It has no logic or validation, so
 * the caller must fill every value itself.
 */
using System;
using Konverter.Data;

namespace Konverter.Bank.Models
{
    public class BankAdatszolgaltatasRequest
    {
        public string UgyfelAdotorzsszama { get; set; }

        public string FeldolgozottCegKodja { get; set; }
        
        public string FeldolgozottCegAdotorzsszama { get; set; }

        /// <summary>
        /// Nullable, so a request can be built with no import format chosen, and readers of this
        /// property must handle null.
        /// </summary>
        public BankImportFormatum? BankTipus { get; set; }
        
        public DateTime FeladasIdopontja    { get; set; }
        
        public int FeladottKonyvelesiTetelekSzama { get; set; }
        
        public int FeladottPenzugyiTeljesitesesSzamlakSzama { get; set; }
        
        public string FeladasHelye  { get; set; }
        
        public string Gepnev            { get; set; }
        
        public string OsFelhasznalonev  { get; set; }
        
        public string KonverterVerzioszam   { get; set; }
    }
}
