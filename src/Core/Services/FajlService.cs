/*
 * Performs the file-system operations the presenters need: writing bank items to CSV, storing the
 * activation code, and checking for or deleting the fixed set of export DBF files in a company
 * directory. The existence check and the deletion work from the same file-name constants, so a new
 * export file must be added to both to be detected and cleaned up.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using CsvHelper;
using CsvHelper.Configuration;
using Konverter.Common;
using Konverter.Core.Services.Interfaces;

namespace Konverter.Core.Services
{
    public class FajlService : IFajlService
    {
        /// <summary>
        /// These are the export file names expected in a company's accounting directory; each is
        /// combined with the directory path.
        /// </summary>
        private const string FelvevoDbf = "felvevo.dbf";
        private const string FelkiszDbf = "felkisz.dbf";
        private const string FelnfDbf = "felnf.dbf";
        private const string FelntDbf = "felnt.dbf";
        private const string FelfokDbf = "felfok.dbf";
        private const string FelkulkDbf = "felkulk.dbf";
        private const string FelszallDbf = "felszall.dbf";
        private const string FelbeszDbf = "felbesz.dbf";
        private const string FelkulbDbf = "felkulb.dbf";
        private const string FelpukiDbf = "felpuki.dbf";
        private const string FelpubeDbf = "felpube.dbf";
        private const string FelgyujDbf = "felgyuj.dbf";
        private const string FelbuzaDbf = "felbuza.dbf";
        private const string FelkpukiDbf = "felkpuki.dbf";
        private const string FelkpubeDbf = "felkpube.dbf";

        /// <summary>
        /// Writes the records as UTF-8 CSV, overwriting any existing file at the path. Columns come
        /// from the class map T2, which must map T1. The hu-HU culture controls how numbers and
        /// dates are formatted. Both writers are disposed at the end of the using blocks, which
        /// flushes the output to disk.
        /// </summary>
        public void BankiTetelExportCsvLetrehozasa<T1, T2>(string utvonal, List<T1> bankiTetelek) where T2 : ClassMap<T1>
        {
            using (StreamWriter sw = new StreamWriter(utvonal, false, Encoding.UTF8))
            using (CsvWriter csvw = new CsvWriter(sw))
            {
                csvw.Configuration.CultureInfo = CultureInfo.GetCultureInfo("hu-HU");
                csvw.Configuration.RegisterClassMap<T2>();
                csvw.WriteRecords(bankiTetelek);
            }
        }

        /// <summary>
        /// Ensures the working directory first, then writes the code to the path built by
        /// Util.CreateFsDatPath, replacing any earlier content.
        /// </summary>
        public void AktivaloKodMentese(string aktivalokod)
        {
            Segedprogramok.CreateWorkDirectory();
            File.WriteAllText(Util.CreateFsDatPath(), aktivalokod);
        }

        /// <summary>
        /// Directory.Exists returns false rather than throwing for null, empty, malformed or
        /// inaccessible paths.
        /// </summary>
        public bool KonyvtarLetezik(string utvonal) => Directory.Exists(utvonal);

        /// <summary>
        /// Returns true as soon as any listed export file exists in the directory; the || chain
        /// stops at the first match.
        /// </summary>
        public bool TartalmazFeladasiFajlt(string utvonal)
        {
            return
                File.Exists(Path.Combine(utvonal, FelvevoDbf)) ||
                File.Exists(Path.Combine(utvonal, FelkiszDbf)) ||
                File.Exists(Path.Combine(utvonal, FelnfDbf)) ||
                File.Exists(Path.Combine(utvonal, FelkiszDbf)) ||
                File.Exists(Path.Combine(utvonal, FelnfDbf)) ||
                File.Exists(Path.Combine(utvonal, FelntDbf)) ||
                File.Exists(Path.Combine(utvonal, FelfokDbf)) ||
                File.Exists(Path.Combine(utvonal, FelkulkDbf)) ||
                File.Exists(Path.Combine(utvonal, FelszallDbf)) ||
                File.Exists(Path.Combine(utvonal, FelbeszDbf)) ||
                File.Exists(Path.Combine(utvonal, FelkulbDbf)) ||
                File.Exists(Path.Combine(utvonal, FelpukiDbf)) ||
                File.Exists(Path.Combine(utvonal, FelpubeDbf)) ||
                File.Exists(Path.Combine(utvonal, FelgyujDbf)) ||
                File.Exists(Path.Combine(utvonal, FelbuzaDbf)) ||
                File.Exists(Path.Combine(utvonal, FelkpukiDbf)) ||
                File.Exists(Path.Combine(utvonal, FelkpubeDbf));
        }

        /// <summary>
        /// Deletes each listed export file that exists, so absent files are simply skipped. If a
        /// deletion throws (for example, a file still open in another program), the method stops
        /// there and later files remain; callers catch this and report it.
        /// </summary>
        public void FeladasiFajlokTorlese(string utvonal)
        {
            string path = Path.Combine(utvonal, FelvevoDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            path = Path.Combine(utvonal, FelkiszDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            path = Path.Combine(utvonal, FelnfDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            path = Path.Combine(utvonal, FelntDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            path = Path.Combine(utvonal, FelfokDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            path = Path.Combine(utvonal, FelkulkDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            path = Path.Combine(utvonal, FelszallDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            path = Path.Combine(utvonal, FelbeszDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            path = Path.Combine(utvonal, FelkulbDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            path = Path.Combine(utvonal, FelpukiDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            path = Path.Combine(utvonal, FelpubeDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            path = Path.Combine(utvonal, FelgyujDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            path = Path.Combine(utvonal, FelbuzaDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            path = Path.Combine(utvonal, FelkpukiDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }

            path = Path.Combine(utvonal, FelkpubeDbf);

            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
