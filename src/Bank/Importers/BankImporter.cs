/*
 * Base class for bank statement importers: it holds the file name or names, the inclusive date
 * range and the target accounting program, and offers shared helpers for reading CSV and XML
 * files, building a transaction's text and ordering results. A caller sets the options (demo mode,
 * ordering, text mode), calls BeolvasImportFajl to load the file into the subclass's own storage,
 * then calls Importal to turn the loaded rows into BankiTetel items. The importers here finish
 * Importal by passing their list through BankiTetelekRendezese, so TetelSorrend must be set before
 * Importal. A DataTable with a fixed column set is also built at construction for importers that
 * fill and sort it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using log4net;

using Konverter.Bank.Models;
using Konverter.Core;
using Konverter.Data;


using Microsoft.VisualBasic.FileIO;

namespace Konverter.Bank.Importers
{
    public abstract class BankImporter : IBankImporter
    {
        /// <summary>
        /// Column names of _importDataTable, created in InicializalImportDataTable;
        /// DATE_COLUMN_NAME is also the sort key used by RendezImportDataTable.
        /// </summary>
        public static string IS_NOT_EXPORT_COLUMN_NAME = "NemKerulFeladasba";
        public static string DATE_COLUMN_NAME = "Datum";
        public static string PARTNER_NAME_COLUMN_NAME = "PartnerNeve";
        public static readonly string BANK_ACCOUNT_NUMBER_COLUMN_NAME = "Bankszamlaszam";
        public static readonly string NARRATIVE_COLUMN_NAME = "Kozlemeny";
        public static readonly string AMOUNT_COLUMN_NAME = "Osszeg";
        public static readonly string TEXT_COLUMN_NAME = "Szoveg";
        public static readonly string CONTRA_ACCOUNT_COLUMN_NAME = "Ellenszamla";
        public static readonly string ACCOUNTING_COLLECTOR_COLUMN_NAME = "Gyujto";
        /// <summary>
        /// One logger shared by every importer, named after the BankImporter type because the
        /// static initializer runs in this class.
        /// </summary>
        protected static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Set only by the single-file constructor; BeolvasCsvFajl, XmlFajlBeolvasasa and the
        /// subclasses here all read from it, so with the array constructor it stays null.
        /// </summary>
        protected string _fajlnev;
        /// <summary>
        /// Set only by the multi-file constructor.
        /// </summary>
        protected string[] _fajlnevek;
        protected readonly CalsaVelAzonosito _konyveloprogram;
        /// <summary>
        /// Inclusive bounds: subclasses keep rows whose date d satisfies _tol &lt;= d &lt;= _ig,
        /// compared as full DateTime values.
        /// </summary>
        protected readonly DateTime _tol;
        protected readonly DateTime _ig;
        protected DataTable _importDataTable;
        /// <summary>
        /// Demo cap: the importers break when the sixth kept row arrives, so at most this many
        /// items are returned.
        /// </summary>
        protected const int BeolvashatoSorokSzamaDemoUzemmodban = 5;
        /// <summary>
        /// Currency code a row must carry to be imported; KHXlsImporter also treats an empty
        /// currency cell as this value.
        /// </summary>
        protected const string Huf = "HUF";

        /// <summary>
        /// Loads the file into subclass storage; it must run before Importal.
        /// </summary>
        public abstract void BeolvasImportFajl();

        public abstract List<BankiTetel> Importal();

        /// <summary>
        /// A null file name throws ArgumentNullException, and the DataTable is built here so it
        /// exists before any read.
        /// </summary>
        public BankImporter(string fajlnev, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram)
        {
            _fajlnev = fajlnev ?? throw new ArgumentNullException(nameof(fajlnev));
            _tol = tol;
            _ig = ig;
            _konyveloprogram = konyveloprogram;
            InicializalImportDataTable();
        }

        public BankImporter(string[] fajlnevek, DateTime tol, DateTime ig, CalsaVelAzonosito konyveloprogram)
        {
            _fajlnevek = fajlnevek ?? throw new ArgumentNullException(nameof(fajlnevek));
            _tol = tol;
            _ig = ig;
            _konyveloprogram = konyveloprogram;
            InicializalImportDataTable();
        }

        public virtual bool TobbBankszamlaszamKezeles { get; set; }

        public string KivalasztottBankszamlaszam { get; set; }

        public TetelSorrend TetelSorrend { get; set; }

        public BankiSzovegKepzesMod SzovegmezoKepzesmod { get; set; }

        public bool DemoUzemmod { get; set; }

        public Encoding KarakterKodolas { get; set; }

        /// <summary>
        /// The default returns an empty list; subclasses that handle several accounts can override
        /// it.
        /// </summary>
        public virtual List<string> Bankszamlaszamok()
        {
            return new List<string>();
        }

        /// <summary>
        /// Sorts ascending by date through the default view, then replaces _importDataTable with
        /// the sorted copy from ToTable, so references taken earlier still point at the old,
        /// unsorted table.
        /// </summary>
        protected void RendezImportDataTable()
        {
            DataView dw = _importDataTable.DefaultView;
            dw.Sort = DATE_COLUMN_NAME + " ASC";
            _importDataTable = dw.ToTable();
        }

        /// <summary>
        /// Index is the 1-based position among kept rows, so FajlbanSzereploSorrend keeps file
        /// order and its Megforditva variant reverses it. The last mode sorts by date and, within
        /// one date, by descending Index: items (1, 03-01), (2, 03-02), (3, 03-01) become 3, 1, 2.
        /// Any other value returns the list unchanged.
        /// </summary>
        protected List<BankiTetel> BankiTetelekRendezese(List<BankiTetel> bankiTetelek)
        {
            switch (TetelSorrend)
            {
                case TetelSorrend.FajlbanSzereploSorrend:
                    return bankiTetelek.OrderBy(bt => bt.Index).ToList();
                case TetelSorrend.FajlbanSzereploSorrendMegforditva:
                    return bankiTetelek.OrderByDescending(bt => bt.Index).ToList();
                case TetelSorrend.TranzakcioDatumaSzerintiSorrend:
                    return bankiTetelek.OrderBy(bt => bt.Datum).ToList();
                case TetelSorrend.TranzakcioDatumaSzerintiSorrendNapiSorrendMegforditva:
                    return bankiTetelek.OrderBy(bt => bt.Datum).ThenByDescending(bt => bt.Index).ToList();
                default:
                    return bankiTetelek;
            }
        }

        /// <summary>
        /// Reads _fajlnev into one string array per record. The caller chooses quote handling and
        /// trimming, and the delimiter and quote setting are applied before each ReadFields call.
        /// </summary>
        protected List<string[]> BeolvasCsvFajl(string delimiter, Encoding encoding = null, bool hasFieldsEnclosedInQuotes = false, bool trimWhiteSpace = true)
        {
            encoding ??= Encoding.UTF8; // Use the first parameter when its value is not null; set it to the new UTF8-coded Encoding otherwise
            List<string[]> imported = new List<string[]>();

            using (TextFieldParser parser = new TextFieldParser(_fajlnev, encoding))
            {
                parser.TrimWhiteSpace = trimWhiteSpace;

                while (!parser.EndOfData)
                {
                    parser.Delimiters = new string[] { delimiter };
                    parser.HasFieldsEnclosedInQuotes = hasFieldsEnclosedInQuotes;
                    string[] row = parser.ReadFields();
                    imported.Add(row);
                }
            }

            return imported;
        }

        /// <summary>
        /// Deserializes the whole _fajlnev file as T; the file is opened read-only and closed when
        /// the method returns.
        /// </summary>
        protected T XmlFajlBeolvasasa<T>()
        {
            using FileStream fs = new FileStream(_fajlnev, FileMode.Open, FileAccess.Read);
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            return (T)serializer.Deserialize(fs);
        }

        /// <summary>
        /// The narrative is cleaned first. When both parts are present, SzovegmezoKepzesmod picks
        /// the layout: narrative "rent" with partner "P" gives "rent;" in Kozlemeny mode and
        /// "rent;P" for any unlisted mode. When only one part is present, that part alone is
        /// returned, the narrative with a trailing semicolon. When neither is present the result is
        /// empty. The partner name is used as passed.
        /// </summary>
        protected string SzovegGeneralasa(string kozlemeny, string partnernev)
        {
            kozlemeny = Segedprogramok.BankiKozlemenyTisztitasa(kozlemeny);

            if (!string.IsNullOrWhiteSpace(kozlemeny) && !string.IsNullOrWhiteSpace(partnernev))
            {
                switch (SzovegmezoKepzesmod)
                {
                    case BankiSzovegKepzesMod.Kozlemeny:
                        return kozlemeny + ";";
                    case BankiSzovegKepzesMod.Partnernev:
                        return partnernev ?? "";
                    case BankiSzovegKepzesMod.KozlemenyPluszSzokozPluszPartnernev:
                        return kozlemeny + " " + partnernev;
                    case BankiSzovegKepzesMod.PartnernevPluszSzokozPluszKozlemeny:
                        return partnernev + " " + kozlemeny;
                    default:
                        return kozlemeny + ";" + partnernev;
                }
            }
            else if (string.IsNullOrWhiteSpace(kozlemeny) && !string.IsNullOrWhiteSpace(partnernev))
            {
                return partnernev ?? "";
            }
            else if (!string.IsNullOrWhiteSpace(kozlemeny) && string.IsNullOrWhiteSpace(partnernev))
            {
                return kozlemeny + ";";
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// True for "HU" followed by exactly 26 digits, or for digits only; separators make it
        /// false, so "12345678-12345678" fails.
        /// </summary>
        protected bool BankszamlaszamFormatum(string str) => Regex.IsMatch(str, "^HU\\d{26}$") || Regex.IsMatch(str, "^\\d+$");

        /// <summary>
        /// Builds the fixed column set. The flag column defaults to false and the text,
        /// contra-account and collector columns default to empty strings, so new rows need not set
        /// them.
        /// </summary>
        private void InicializalImportDataTable()
        {
            _importDataTable = new DataTable();
            _importDataTable.Columns.Add(IS_NOT_EXPORT_COLUMN_NAME, typeof(bool));
            _importDataTable.Columns.Add(DATE_COLUMN_NAME, typeof(DateTime));
            _importDataTable.Columns.Add(PARTNER_NAME_COLUMN_NAME, typeof(string));
            _importDataTable.Columns.Add(BANK_ACCOUNT_NUMBER_COLUMN_NAME, typeof(string));
            _importDataTable.Columns.Add(NARRATIVE_COLUMN_NAME, typeof(string));
            _importDataTable.Columns.Add(AMOUNT_COLUMN_NAME, typeof(decimal));
            _importDataTable.Columns.Add(TEXT_COLUMN_NAME, typeof(string));
            _importDataTable.Columns.Add(CONTRA_ACCOUNT_COLUMN_NAME, typeof(string));
            _importDataTable.Columns.Add(ACCOUNTING_COLLECTOR_COLUMN_NAME, typeof(string));

            _importDataTable.Columns[IS_NOT_EXPORT_COLUMN_NAME].DefaultValue = false;
            _importDataTable.Columns[TEXT_COLUMN_NAME].DefaultValue = string.Empty;
            _importDataTable.Columns[CONTRA_ACCOUNT_COLUMN_NAME].DefaultValue = string.Empty;
            _importDataTable.Columns[ACCOUNTING_COLLECTOR_COLUMN_NAME].DefaultValue = string.Empty;
        }
    }
}
