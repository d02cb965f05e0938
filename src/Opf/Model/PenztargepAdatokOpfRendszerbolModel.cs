/*
 * Loads a company's stored daily closings for a date range into editable rows, and splits their
 * registers into those with a master record and those without. It posts the rows that are not
 * skipped to felnf/felnt DBF files and writes the posted flag back. A caller loads rows with
 * GetPenztargepAdatok, picks registers with GetApSzamok and fills the bound list with
 * FeltoltPenztargepAdatok, then calls Feladas. The bound list is the shared state: Feladas, the
 * counts and MentCsvbe all read it. FeladavaAllapotFrissitese only acts on the rows the last
 * Feladas recorded in _feladottTetelek, so it belongs after a Feladas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CsvHelper;
using Konverter.Core;
using Konverter.Core.Models;
using Konverter.Data;
using Konverter.Data.Entities;

namespace Konverter.Opf.Model
{
    /// <summary>
    /// The company's stored daily closings (OpgAdat) of a period, their posting to felnf/felnt
    /// with each register's accounts, the CSV export and the posted flag.
    /// </summary>
    public class PenztargepAdatokOpfRendszerbolModel : BaseModel, IPenztargepAdatokOpfRendszerbolModel
    {
        /// <summary>
        /// Rows of the last completed Feladas. The list is empty until then, so a status update
        /// before any posting marks nothing and only saves.
        /// </summary>
        private List<PenztargepAdat> _feladottTetelek = [];

        public PenztargepAdatokOpfRendszerbolModel(Ceg ceg) : base(ceg)
        {
            // Kept for this class's own queries, besides being passed to BaseModel.
            Ceg = ceg;
        }

        public Ceg Ceg { get; }
        /// <summary>
        /// Bound to the grid. FeltoltPenztargepAdatok refills this same object, and posting, counts
        /// and the CSV export all read from it.
        /// </summary>
        public BindingList<PenztargepAdat> PenztargepAdatok { get; } = new BindingList<PenztargepAdat>();
        public int FeladottKonyvelesiTelekSzama { get; private set; }
        /// <summary>
        /// Built from the clock on each read, so two reads a second apart give different names.
        /// </summary>
        public string ExportFajlNev => $"Penztargep_adatok_{DateTime.Now:yyyyMMdd_HHmmss}.csv";

        /// <summary>
        /// Closings stored for the period, both ends included, by register and time. Posted ones
        /// start as skipped.
        /// </summary>
        public List<PenztargepAdat> GetPenztargepAdatok(DateTime tol, DateTime ig)
        {
            // Only the date parts are compared, so a closing late on the ig day still counts,
            // whatever times tol and ig carry.
            return Ceg.OpgAdatok
                .Where(o => o.Idopont.Date >= tol.Date && o.Idopont.Date <= ig.Date)
                .OrderBy(o => o.ApSzam).ThenBy(o => o.Idopont)
                .Select(PenztargepAdatLetrehozasa).ToList();
        }

        private static PenztargepAdat PenztargepAdatLetrehozasa(OpgAdat o)
        {
            // Each VAT group's returns, deposits and voids are summed into one field. The
            // corrections and BevetelNapilap are not set here and stay zero.
            var adat = new PenztargepAdat
            {
                OpgAdat = o,
                ApSzam = o.ApSzam,
                ZarasSorszam = o.ZarasSorszam,
                Datum = o.Idopont,
                NapiForgalom = o.NapiForgalom,
                Bevetel05 = o.Arbevetel05,
                Bevetel18 = o.Arbevetel18,
                Bevetel27 = o.Arbevetel27,
                BevetelAjt = o.ArbevetelAjt,
                BevetelTam = o.ArbevetelTam,
                Bankkartya = o.Bankkartya,
                Ajandekutalvany = o.Ajandekutalvany,
                SzepKaryta = o.SzepKartya,
                Husegkartya = o.Husegkartya,
                Smartcard = o.Smartcard,
                Gongyolegjegy = o.Gongyolegjegy,
                Kupon = o.Kupon,
                Egyeb = o.Egyeb,
                Valuta = o.Valuta,
                VisszaruGongyolegSztorno05 = o.Visszaru05 + o.Gongyoleg05 + o.Sztorno05,
                VisszaruGongyolegSztorno18 = o.Visszaru18 + o.Gongyoleg18 + o.Sztorno18,
                VisszaruGongyolegSztorno27 = o.Visszaru27 + o.Gongyoleg27 + o.Sztorno27,
                VisszaruGongyolegSztornoAjt = o.VisszaruAjt + o.GongyolegAjt + o.SztornoAjt,
                VisszaruGongyolegSztornoTam = o.VisszaruTam + o.GongyolegTam + o.SztornoTam,
                Kihagyva = o.Feladva
            };
            // Cash is what is left of the turnover after the other means of payment and the
            // returns, rounded to 5 Ft; the presenter recomputes it the same way after an edit.
            decimal osszeg = adat.NapiForgalom - adat.Bankkartya - adat.Ajandekutalvany - adat.SzepKaryta - adat.Husegkartya
                - adat.Smartcard - adat.Gongyolegjegy - adat.Kupon - adat.Egyeb - adat.Valuta
                - adat.VisszaruGongyolegSztorno05 - adat.VisszaruGongyolegSztorno18 - adat.VisszaruGongyolegSztorno27
                - adat.VisszaruGongyolegSztornoAjt - adat.VisszaruGongyolegSztornoTam;
            // The difference is added to cash and stored with the opposite sign. If it is 2, a
            // remainder of 1238 gives Keszpenz 1240 and Kerekites -2.
            decimal kerekites = Segedprogramok.Kiszamol5FtraKerekitesKulonbozet(osszeg);
            adat.Keszpenz = osszeg + kerekites;
            adat.Kerekites = -kerekites;
            return adat;
        }

        /// <summary>
        /// Returns (registers with no master record, registers with one), each in order of first
        /// appearance. A register appears once, however many closings it has.
        /// </summary>
        public (List<string>, List<string>) GetApSzamok(List<PenztargepAdat> penztargepAdatok)
        {
            var apSzamok = penztargepAdatok.Select(x => x.ApSzam).Distinct().ToList();
            var rogzitett = apSzamok.Where(ap => Ceg.PenztargepTorzsek.Any(t => t.ApSzam == ap)).ToList();
            return (apSzamok.Except(rogzitett).ToList(), rogzitett);
        }

        public List<string> GetRogzitetlenApSzamok(List<PenztargepAdat> penztargepAdatok) => GetApSzamok(penztargepAdatok).Item1;

        public void FeltoltPenztargepAdatok(List<PenztargepAdat> penztargepAdatok, List<string> apSzamok)
        {
            // Clearing and adding one by one keeps the same BindingList object, so the bound grid
            // sees each change. Only rows of the given registers are kept.
            PenztargepAdatok.Clear();
            penztargepAdatok.Where(x => apSzamok.Contains(x.ApSzam)).ToList().ForEach(PenztargepAdatok.Add);
        }

        public int FeladandoTelekSzama() => FeladandoTetelek().Count;

        public List<string> GetNaplok() =>
            FeladandoTetelek().Select(x => Torzs(x.ApSzam).Naplo).Distinct().ToList();

        public bool FeladasTartalmazTargyiAdomentesTetelt() =>
            FeladandoTetelek().Any(x => x.BevetelTam != 0 || x.KorrekcioTam != 0 || x.VisszaruGongyolegSztornoTam != 0);

        /// <summary>
        /// Rows that are not skipped, in list order; this order sets the voucher numbers in
        /// Feladas.
        /// </summary>
        private List<PenztargepAdat> FeladandoTetelek() => PenztargepAdatok.Where(x => !x.Kihagyva).ToList();

        /// <summary>
        /// First throws InvalidOperationException when the register has no master record, so the
        /// list should hold only registers from the recorded half of GetApSzamok.
        /// </summary>
        private PenztargepTorzs Torzs(string apSzam) => Ceg.PenztargepTorzsek.First(t => t.ApSzam == apSzam);

        /// <summary>
        /// One voucher per closing that is not skipped, numbered from 1: a "T" cash line and "K"
        /// lines that add up to it. Runs on a worker thread, so it only reads the list.
        /// </summary>
        public void Feladas(bool kellTargyiAdomentesTeleknelAfaparameter)
        {
            var tetelek = FeladandoTetelek();
            var felnf = new List<NfElem>();
            var felnt = new List<NtElem>();
            // Numbering restarts at 1 on each call. PadLeft(5) right-aligns it, so voucher 7
            // becomes four spaces followed by 7.
            int bizonylatszam = 1;
            foreach (var elem in tetelek)
            {
                var t = Torzs(elem.ApSzam);
                string sorszam = bizonylatszam++.ToString().PadLeft(5);
                felnf.Add(new NfElem(t.Naplo, sorszam)
                {
                    Bizev = elem.Datum.ToString("yy"),
                    Honap = elem.Datum.ToString("MM"),
                    Bizdat = elem.Datum.ToString("dd"),
                    Bizszam = elem.ZarasSorszam,
                    Szoveg = "Napi zárás " + elem.ApSzam,
                    Teljdat = elem.Datum.Date
                });
                // The T line carries the whole cash amount on the register's cash account. Every
                // line of the voucher shares its journal and padded number.
                var sorok = new List<NtElem> { new NtElem(t.Naplo, sorszam, "T", t.PenztarFokszam, elem.Keszpenz) };
                // K drops zero amounts, so a means of payment not used that day adds no line.
                void K(string fokszam, decimal osszeg, string alapafa = null, string afakod = null, string afagykod = null)
                {
                    if (osszeg != 0) sorok.Add(new NtElem(t.Naplo, sorszam, "K", fokszam, osszeg) { Alapafa = alapafa, Afakod = afakod, Afagykod = afagykod });
                }
                void Afas(string fokszam, string afaFokszam, decimal brutto, decimal kulcs, string afakod, string afagykod)
                {
                    // Net is gross divided by 1 + rate, rounded half away from zero, and VAT is
                    // the rest, so the two lines always sum to the gross. For example, 1270 at
                    // 0.27 gives 1000 and 270, and -635 at 0.05 gives -605 and -30.
                    decimal netto = Math.Round(brutto / (1 + kulcs), MidpointRounding.AwayFromZero);
                    K(fokszam, netto, "FA", afakod, afagykod);
                    K(afaFokszam, brutto - netto, "FF", afakod, afagykod);
                }
                // TAM lines get FA, ME and 08 only when the flag is set. Otherwise all three codes
                // are empty strings, not null as on other K lines.
                void Tam(string fokszam, decimal osszeg) =>
                    K(fokszam, osszeg, kellTargyiAdomentesTeleknelAfaparameter ? "FA" : string.Empty,
                      kellTargyiAdomentesTeleknelAfaparameter ? "ME" : string.Empty, kellTargyiAdomentesTeleknelAfaparameter ? "08" : string.Empty);

                // -Kerekites is the rounding difference that was added to cash. A negative
                // difference (cash rounded down) goes to the loss account, a positive one to the
                // gain account, and zero adds no line.
                K(-elem.Kerekites < 0 ? t.KerekitesVesztesegFokszam : t.KerekitesNyeresegFokszam, -elem.Kerekites);
                // Means of payment are posted negative, opposite in sign to the cash line.
                K(t.BankkartyaFokszam, -elem.Bankkartya);
                K(t.AjandekutalvanyFokszam, -elem.Ajandekutalvany);
                K(t.SzepKartyaFokszam, -elem.SzepKaryta);
                K(t.HusegkartyaFokszam, -elem.Husegkartya);
                K(t.SmartcardFokszam, -elem.Smartcard);
                K(t.GongyolegjegyFokszam, -elem.Gongyolegjegy);
                K(t.KuponFokszam, -elem.Kupon);
                K(t.EgyebFokszam, -elem.Egyeb);
                K(t.ValutaFokszam, -elem.Valuta);
                // Each revenue line posts gross revenue plus the screen correction for its VAT
                // group. The second code pairs 05, 18 and 27 with 05, 06 and 07.
                Afas(t.Arbevetel5Fokszam, t.Afa5Fokszam, elem.Bevetel05 + elem.Korrekcio05, 0.05m, "05", "05");
                Afas(t.Arbevetel18Fokszam, t.Afa18Fokszam, elem.Bevetel18 + elem.Korrekcio18, 0.18m, "18", "06");
                Afas(t.Arbevetel27Fokszam, t.Afak27Fokszam, elem.Bevetel27 + elem.Korrekcio27, 0.27m, "27", "07");
                K(t.ArbevetelAjtFokszam, elem.BevetelAjt + elem.KorrekcioAjt);
                // The journal part of TAM revenue is taken out here and posted alone on the next
                // line, without VAT codes.
                Tam(t.ArbevetelTamFokszam, elem.BevetelTam - elem.BevetelNapilap + elem.KorrekcioTam);
                K(t.ArbevetelNapilapFokszam, elem.BevetelNapilap);
                // Returns, deposits and voids go in negative, so their net and VAT lines reduce
                // the same VAT accounts that the revenue lines above use.
                Afas(t.VisszaruGongyolegSztorno05Fokszam, t.Afa5Fokszam, -elem.VisszaruGongyolegSztorno05, 0.05m, "05", "05");
                Afas(t.VisszaruGongyolegSztorno18Fokszam, t.Afa18Fokszam, -elem.VisszaruGongyolegSztorno18, 0.18m, "18", "06");
                Afas(t.VisszaruGongyolegSztorno27Fokszam, t.Afak27Fokszam, -elem.VisszaruGongyolegSztorno27, 0.27m, "27", "07");
                K(t.VisszaruGongyolegSztornoAjtFokszam, -elem.VisszaruGongyolegSztornoAjt);
                Tam(t.VisszaruGongyolegSztornoTamFokszam, -elem.VisszaruGongyolegSztornoTam);
                // A voucher always gets a "K" line beside its "T" line, as on the PTGADAT screen.
                if (sorok.Count == 1) sorok.Add(new NtElem(t.Naplo, sorszam, "K", t.KerekitesNyeresegFokszam, 0));
                // Every line of the voucher, including the added zero line, takes the register's
                // Gyujto.
                sorok.ForEach(s => s.Gyujto = t.Gyujto);
                felnt.AddRange(sorok);
            }
            // Files are written only after every voucher is built, so an exception from Torzs
            // leaves both files unwritten. felnf holds one header per row, and felnt holds the
            // lines.
            var generalo = new DbfGeneralo(Ceg.Konyveloprogram);
            generalo.GeneralFelnfDbfFajl(Ceg.KonyvelesiAllomanyEleresiUtvonala, felnf);
            generalo.GeneralFelntDbFajl(Ceg.KonyvelesiAllomanyEleresiUtvonala, felnt);
            // Recorded only after both files were written, so a failed write leaves the previous
            // posting's rows for the status update.
            _feladottTetelek = tetelek;
            // Equals the number of rows posted, one voucher each.
            FeladottKonyvelesiTelekSzama = felnf.Count;
        }

        /// <summary>
        /// Marks the stored closings of the last posting as posted and skips them on the screen.
        /// </summary>
        public void FeladavaAllapotFrissitese()
        {
            foreach (var elem in _feladottTetelek)
            {
                // Rows with no stored OpgAdat are only skipped on the screen. Kihagyva raises
                // PropertyChanged, so the grid shows the change.
                if (elem.OpgAdat != null) elem.OpgAdat.Feladva = true;
                elem.Kihagyva = true;
            }
            // One SaveChanges after the loop writes all the flags together.
            KonverterDbContext.GetDb().SaveChanges();
        }

        public void MentCsvbe(string path)
        {
            // false overwrites an existing file, and Encoding.Default uses the system code page.
            using var writer = new StreamWriter(path, false, Encoding.Default);
            using var csv = new CsvWriter(writer);
            csv.Configuration.Delimiter = ";";
            // The current culture formats numbers and dates, so the decimal separator follows the
            // system settings.
            csv.Configuration.CultureInfo = CultureInfo.CurrentCulture;
            // Writes every row in the list, skipped ones included; OpgAdat is left out by its
            // Ignore attribute.
            csv.WriteRecords(PenztargepAdatok);
        }
    }
}
