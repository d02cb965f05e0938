using System.Collections.Generic;
using Konverter.Bank.Models;
using Konverter.Data;

namespace Konverter.Bank.Importers
{
    /// <summary>
    /// What the import screen uses of an importer: options, reading, account choice and the items.
    /// </summary>
    public interface IBankImporter
    {
        TetelSorrend TetelSorrend { get; set; }
        BankiSzovegKepzesMod SzovegmezoKepzesmod { get; set; }
        bool TobbBankszamlaszamKezeles { get; }
        string KivalasztottBankszamlaszam { set; }
        void BeolvasImportFajl();
        List<string> Bankszamlaszamok();
        List<BankiTetel> Importal();
    }
}
