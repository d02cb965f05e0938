/*
 * Describes file operations: exporting items to CSV with a CsvHelper ClassMap, saving an
 * activation code, and checking for and deleting posting files in a directory.
 */
using Konverter.Bank.Models;
using CsvHelper;
using CsvHelper.Configuration;
using Konverter.Core.Models.Dbf;
using Konverter.Core.Services.Interfaces;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;

namespace Konverter.Core.Services.Interfaces
{
    public interface IFajlService
    {
        /// <summary>
        /// T2 appears only in the constraint, so the compiler cannot infer it. Callers have to name
        /// both type arguments, the row type and its ClassMap.
        /// </summary>
        void BankiTetelExportCsvLetrehozasa<T1, T2>(string utvonal, List<T1> bankiTetelek) where T2 : ClassMap<T1>;
        void AktivaloKodMentese(string aktivalokod);
        bool KonyvtarLetezik(string utvonal);
        bool TartalmazFeladasiFajlt(string utvonal);
        void FeladasiFajlokTorlese(string utvonal);
    }
}
