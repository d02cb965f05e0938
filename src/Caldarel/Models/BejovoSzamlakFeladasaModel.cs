/*
 * Builds the record lists for posting incoming invoices into the Caldarel accounting data and then
 * writes them out as DBF files. A generation method is called first. It walks the invoices, skips
 * those marked Kihagyva, and fills in-memory lists: partner profiles, forint and foreign-currency
 * analytic records, and, in double-entry mode, journal headers and lines. A file method is called
 * afterwards and hands those same lists to DbfFajlGeneralo, so the two calls must run in that
 * order on the same instance. The generation methods also advance the start serial numbers held in
 * the caller's FeladasBeallitas, and the count properties and collision checks read the list sizes
 * that generation left behind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Konverter.Core;
using Konverter.Core.Dbf;
using Konverter.Core.Models;
using Konverter.Data;
using Konverter.Data.Entities;

namespace Konverter.Caldarel.Models
{
    /// <summary>
    /// A beérkező számlák feladásáért felelős model.
    /// </summary>
    public class BejovoSzamlakFeladasaModel : FeladasModel, ISzamlaFeladasModel, IBaseModel
    {
        /// <summary>
        /// Partner (supplier) profile records, one per partner code. HozzaadFelszallList replaces
        /// an existing entry with the same Vsz, so the last invoice of a partner decides its
        /// profile.
        /// </summary>
        readonly List<Felszall> felszallList;
        /// <summary>
        /// Forint analytic records, one per posted forint invoice; its Count is the forint invoice
        /// total used by FeladandoForintosSzamlakSzama and the forint collision check.
        /// </summary>
        readonly List<Felbesz> felbeszList;
        /// <summary>
        /// Foreign-currency analytic records, filled only by the double-entry paths; its Count
        /// drives FeladandoDevizasSzamlakSzama and the foreign-currency collision check.
        /// </summary>
        readonly List<Felkulb> felkulbList;
        /// <summary>
        /// Journal header records built in double-entry posting with kontír: one per booked
        /// invoice, plus one extra per cash invoice mirrored into the cash journal.
        /// </summary>
        readonly List<Felnf> felnfList;
        /// <summary>
        /// Journal line records belonging to the felnfList headers, linked to them by the same
        /// napló code and sorszám.
        /// </summary>
        readonly List<Felnt> felntList;

        /// <summary>
        /// Beállítás, hogy csak analitikába kell-e rögzíteni a számlákat a program az előzetes beállításoknak megfelelően.
        /// </summary>
        public bool FeladasCsakAnalitikaba { get; }

        /// <summary>
        /// Bejövő számlák model.
        /// </summary>
        /// <param name="ceg">Feladandó analitika adatait tartalmazó cég entitás</param>
        /// <param name="szamlak">A feladandó számlákat tartalmazó lista</param>
        /// <param name="konyvelesbolAtvettAdatok">A könyvelésből beolvasott adatok</param>
        public BejovoSzamlakFeladasaModel(Ceg ceg, SzamlaSortableBindingList szamlak, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok)
            : base(ceg, szamlak, konyvelesbolAtvettAdatok)
        {
            // The lists start empty, so calling a file method before any generation writes DBF
            // files with no rows.
            felszallList = new List<Felszall>();
            felbeszList = new List<Felbesz>();
            felkulbList = new List<Felkulb>();
            felnfList = new List<Felnf>();
            felntList = new List<Felnt>();
            // Analytic-only posting is chosen for either of two modes: no kontír at all, or no
            // kontír for incoming invoices only. It is fixed here, so a later change to
            // Ceg.KonyvelesFeladasMod does not affect this instance.
            FeladasCsakAnalitikaba = Ceg.KonyvelesFeladasMod == KonyvelesFeladasMod.KontirNelkul || Ceg.KonyvelesFeladasMod == KonyvelesFeladasMod.BejovoSzamlakKontirNelkulKimenoSzamlakKontirral;
        }

        /// <summary>
        /// A kimenő számla feladás lefutott-e a modelen.
        /// </summary>
        public bool KimenoSzamlaFeladas
        {
            get
            {
                // This model only posts incoming invoices, so the flag is constant false.
                return false;
            }
        }

        /// <summary>
        /// A feladandó forintos számlák száma.
        /// </summary>
        public int FeladandoForintosSzamlakSzama
        {
            get
            {
                // Reflects the last generation run; it stays 0 until a generation method has
                // filled the list.
                return felbeszList.Count;
            }
        }

        /// <summary>
        /// A feladandó devizás számlák száma.
        /// </summary>
        public int FeladandoDevizasSzamlakSzama
        {
            get
            {
                // Only the double-entry paths fill felkulbList, so after simple-entry generation
                // this reads 0.
                return felkulbList.Count;
            }
        }

        /// <summary>
        /// Az elkészült exportáláshoz szükséges fájlok számát tartalmazó osztály.
        /// </summary>
        public FeladasEredmenye FeladasEredmenye
        {
            get
            {
                // A new snapshot is built on every read from the current list sizes; the journal
                // line list has no counter in this result.
                return new FeladasEredmenye()
                {
                    FelszallDbfTetelekSzama = felszallList.Count,
                    FelbeszDbfTetelekSzama = felbeszList.Count,
                    FelkulbDbfTetelekSzama = felkulbList.Count,
                    FelnfDbfTetelekSzama = felnfList.Count
                };
            }
        }

        /// <summary>
        /// Az analitikán található partnerek profilját tartalmazó dbf-ből lekéri a forintos partnerek közül a sorszámot, amivel meg kell egyeznie a választott számlasorszámnak a feladás előtt.
        /// </summary>
        public string GetForintosKezdoSzamlasorszam()
        {
            decimal forintosSorszam;
            try
            {
                // Takes the DataTable row of the sequence DBF whose mezo column matches this
                // filter; the next free serial is its sorszam plus one.
                forintosSorszam = GetKezdoSzamlaSorszam("mezo= 'besz'");
            }
            catch
            {
                // Any failure falls back to the program-wide default start, such as no matching
                // row (indexing an empty result throws) or a sorszam that does not parse as
                // decimal.
                forintosSorszam = Program.ForintosAnalitikaKezdoSorszam;
            }
            // Returned as text so it can be shown to the user and compared with the number they
            // pick.
            return forintosSorszam.ToString();
        }

        /// <summary>
        /// Az analitikán található partnerek profilját tartalmazó dbf-ből lekéri a devizás partnerek közül a sorszámot, amivel meg kell egyeznie a választott számlasorszámnak a feladás előtt.
        /// </summary>
        public string GetDevizasKezdoSzamlaSorszam()
        {
            decimal devizasSorszam;
            try
            {
                // Same lookup as the forint case but on the foreign-currency row of the sequence
                // table.
                devizasSorszam = GetKezdoSzamlaSorszam("mezo= 'kulbesz'");
            }
            catch
            {
                // Falls back to the program-wide foreign-currency default on any lookup or parse
                // error.
                devizasSorszam = Program.DevizasAnalitikaKezdoSorszam;
            }
            return devizasSorszam.ToString();
        }

        /// <summary>
        /// A cég alapértelmezett devizás partner naplójel beállítását adja vissza.
        /// </summary>
        public string GetDevizasPartnerNaplo()
        {
            return Ceg.DevizasSzallitoNaplo;
        }

        /// <summary>
        /// A cég alapértelmezett partner naplójel beállítását adja vissza.
        /// </summary>
        public string GetPartnerNaplo()
        {
            return Ceg.SzallitoNaplo;
        }

        /// <summary>
        /// A cég alapértelmezett pénztár naplójel beállítását adja vissza.
        /// </summary>
        public string GetPenztarNaplo()
        {
            return Ceg.PenztarNaplo;
        }

        /// <summary>
        /// A rendszer frissíti az adatbázis cég entitásában a partner, penztar, devizás naplójel kombinációt.
        /// </summary>
        /// <param name="feladasBeallitas">Egyszerű könyvelés feladás paraméterei.</param>
        public void MentBeallitasok(FeladasBeallitas feladasBeallitas)
        {
            // Copies the user's three chosen journal codes into the company entity, then saves
            // through the shared database context so they come back as defaults through the
            // getters above.
            Ceg.SzallitoNaplo = feladasBeallitas.PartnerNaplo;
            Ceg.PenztarNaplo = feladasBeallitas.PenztarNaplo;
            Ceg.DevizasSzallitoNaplo = feladasBeallitas.DevizasPartnerNaplo;
            KonverterDbContext.GetDb().SaveChanges();
        }

        /// <summary>
        /// Ellenőrzi, hogy a forintos számlasorszámok összehasonlítva a felesmfb.dbf fájlban lévő sorszámokkal, nem található-e meg köztük.
        /// </summary>
        /// <param name="kezdoSorszam">Forintos számlasorszám kezdeti értéekt állítja be.</param>
        /// <returns><c>true</c> ha van azonos forintos számlasorszám, különben <c>false</c></returns>
        public bool ForintosSzamlaSorszamTartomanyUtkozesEllenorzese(int kezdoSorszam)
        {
            // With no forint invoices generated no range is used, so there can be no collision.
            if (felbeszList.Count == 0)
            {
                return false;
            }
            // The end bound is the start plus the invoice count, e.g. start 100 with 3 invoices
            // checks the range given as 100 and 103, covering serials 100, 101, 102.
            return ForintosBejovoSzamlaSorszamUtkozik(kezdoSorszam, kezdoSorszam + felbeszList.Count);
        }

        /// <summary>
        /// Ellenőrzi, hogy devizás számlasorszámok összehasonlítva a felesmfb.dbf fájlban lévő sorszámokkal, nem található-e meg köztük.
        /// </summary>
        /// <param name="kezdoSorszam">Devizás számlasorszám kezdeti értéekt állítja be.</param>
        /// <returns><c>true</c> ha van azonos devizás számlasorszám, különben <c>false</c></returns>
        public bool DevizasSzamlaSorszamTartomanyUtkozesEllenorzese(int kezdoSorszam)
        {
            // With no foreign-currency records there is no range to check.
            if (felkulbList.Count == 0)
            {
                return false;
            }
            // Same range construction as the forint check, based on the number of foreign-currency
            // records.
            return DevizasBejovoSzamlaSorszamUtkozik(kezdoSorszam, kezdoSorszam + felkulbList.Count);
        }

        /// <summary>
        /// Simple-entry generation: each non-skipped invoice gets a partner profile and a forint
        /// analytic record, whatever its direction. Only the two lists used here are cleared.
        /// ForintosKezdoSzamlasorszam is raised once per invoice in the caller's settings, e.g.
        /// start 100 and three invoices give serials 100, 101, 102 and leave the setting at 103.
        /// </summary>
        public void EgyszeresKonyvelesFeladasGeneralasa(FeladasBeallitas feladasBeallitas)
        {
            felszallList.Clear();
            felbeszList.Clear();
            foreach (Szamla szamla in szamlak)
            {
                if (szamla.Kihagyva)
                {
                    continue;
                }
                // Here correction marking depends on the invoice being a modifying or cancelling
                // invoice. The double-entry paths test for a negative gross total instead.
                bool kellKorrekciotJelolni = szamla.ModositoVagyErvenytelenitoSzamla && CaldarelSegedprogramok.KorrekciotAnalitikabanKellJelolni(Ceg, szamla);
                // The profile is added before the analytic record because HozzaadFelszallList may
                // fill the supplier's ledger accounts from the kontír items.
                HozzaadFelszallList(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev);
                HozzaadFelbeszList(feladasBeallitas, szamla, kellKorrekciotJelolni);
                // The increment comes after HozzaadFelbeszList, which reads the current value as
                // the record's serial, so each record gets its own number.
                feladasBeallitas.ForintosKezdoSzamlasorszam++;
            }
        }

        /// <summary>
        /// A feladás során létrejövő felszall.dbf, felbesz.dbf fájlok létrehozása.
        /// </summary>
        /// <param name="feladasBeallitas">Egyszeres könyvelés feladás paraméterei.</param>
        public void EgyszeresKonyvelesFeladasiFajlokLetrehozasa(FeladasBeallitas feladasBeallitas)
        {
            // Only the partner and forint analytic files are written, matching the two lists the
            // simple-entry generation fills.
            DbfFajlGeneralo dbfGenerator = new DbfFajlGeneralo(Ceg.Konyveloprogram);
            dbfGenerator.GeneralFelszallDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felszallList);
            dbfGenerator.GeneralFelbeszDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felbeszList);
        }

        /// <summary>
        /// A feladandó bejövő számlákat feladja a dbf fájlokba.
        /// </summary>
        public void KettosKonyvelesFeladasGeneralasa(FeladasBeallitas feladasBeallitas)
        {
            // All five lists are cleared so a repeated generation does not add the records of an
            // earlier run a second time.
            felszallList.Clear();
            felbeszList.Clear();
            felkulbList.Clear();
            felnfList.Clear();
            felntList.Clear();
            if (FeladasCsakAnalitikaba)
            {
                // In analytic-only mode no journal records are built; felnfList and felntList stay
                // empty.
                FeladAnalitika(feladasBeallitas);
                return;
            }

            // The global setting decides whether the analytic records built in the booking path
            // carry the Atlepett flag.
            FeladAnalitikaEsKonyveles(feladasBeallitas, GlobalSettings.Instance.AtlepettJelolesAnalitikaban);
        }

        /// <summary>
        /// A feladás során létrejövő felszall.dbf, felbesz.dbf, felkulb.dbf, felnf.dbf és felnt.dbf fájlok létrehozása.
        /// </summary>
        /// <param name="feladasBeallitas">Dupla könyvelés feladás paraméterei.</param>
        public void KettosKonyvelesFeladasiFajlokLetrehozasa(FeladasBeallitas feladasBeallitas)
        {
            // The branch must match the mode used in generation: analytic-only writes three files,
            // full posting also writes the journal header and line files.
            if (FeladasCsakAnalitikaba)
            {
                DbfFajlGeneralo dbfGenerator = new DbfFajlGeneralo(Ceg.Konyveloprogram);
                dbfGenerator.GeneralFelszallDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felszallList);
                dbfGenerator.GeneralFelbeszDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felbeszList);
                dbfGenerator.GeneralFelkulbDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felkulbList);
            }
            else
            {
                DbfFajlGeneralo dbfGenerator = new DbfFajlGeneralo(Ceg.Konyveloprogram);
                dbfGenerator.GeneralFelszallDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felszallList);
                dbfGenerator.GeneralFelbeszDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felbeszList);
                dbfGenerator.GeneralFelkulbDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felkulbList);
                dbfGenerator.GeneralFelnfDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felnfList);
                dbfGenerator.GeneralFelntDbf(Ceg.KonyvelesiAllomanyEleresiUtvonala, felntList);
            }
        }

        /// <summary>
        /// Builds one partner profile from the invoice's supplier. It also writes back into the
        /// invoice's supplier object: a blank ledger account is taken from the first kontír item
        /// and a blank contra account from the second, when those items exist.
        /// </summary>
        private void HozzaadFelszallList(Szamla szamla, bool hasznalvaKonyvelesbolAtvettNev)
        {
            if (string.IsNullOrWhiteSpace(szamla.Szallito.FokonyviSzamla) && szamla.Kontirozas.Tetelek.Count > 0)
            {
                szamla.Szallito.FokonyviSzamla = szamla.Kontirozas[0].FokonyviSzam;
            }

            if (string.IsNullOrWhiteSpace(szamla.Szallito.Ellenszamla) && szamla.Kontirozas.Tetelek.Count > 1)
            {
                szamla.Szallito.Ellenszamla = szamla.Kontirozas[1].FokonyviSzam;
            }

            Felszall szallitoProfil = new Felszall()
            {
                Vsz = szamla.Partnerkod,
                Vsznev = GetPartnernev(szamla, hasznalvaKonyvelesbolAtvettNev),
                Fokszam = szamla.Szallito.FokonyviSzamla,
                Fokszam2 = szamla.Szallito.Ellenszamla,
                Irszam = szamla.Szallito.Cim.Iranyitoszam,
                Helyseg = szamla.Szallito.Cim.Helyseg,
                Adoszam = szamla.Szallito.Adoszam,
                Euadosz = szamla.Szallito.KozossegiAdoszam,
                Csopszam = szamla.Szallito.Csoportazonosito,
                Esehany = 8,
                Esemnap = "N",
                Jfizmod = "2",
                Pzforg = szamla.Analitika.PenzforgalmiElszamolas,
                ISO3166 = szamla.Szallito.Cim.OrszagKod,
                Maganszem = ((int)szamla.Szallito.Tipus).ToString()
            };

            string fokonyviSzamlaszam = szamla.Szallito.Bankszamlaszam;
            if (fokonyviSzamlaszam != null)
            {
                // Two domestic formats are accepted: three or two groups of 8 digits joined by
                // hyphens. The hyphens are removed, so 8-8-8 becomes 24 plain digits.
                if (Regex.IsMatch(fokonyviSzamlaszam, "^\\d{8}-\\d{8}-\\d{8}$") || Regex.IsMatch(fokonyviSzamlaszam, "^\\d{8}-\\d{8}$"))
                {
                    szallitoProfil.Banksz95 = fokonyviSzamlaszam.Replace("-", "");
                }
                else if (Regex.IsMatch(fokonyviSzamlaszam, "^[A-Z]{2}\\d{2}\\d{1,30}$"))
                {
                    // For a Hungarian IBAN the first four characters go to Swift and the rest to
                    // Banksz95, e.g. "HU12" followed by 24 digits gives Swift "HU12" and a
                    // 24-digit Banksz95.
                    if (fokonyviSzamlaszam.StartsWith("HU"))
                    {
                        szallitoProfil.Szvkulf = false;
                        szallitoProfil.Banksz95 = fokonyviSzamlaszam.Substring(4);
                        szallitoProfil.Swift = fokonyviSzamlaszam.Substring(0, 4);
                    }
                    else if (!fokonyviSzamlaszam.StartsWith("HU") && (Ceg.Konyveloprogram != CalsaVelAzonosito.Ujegysz))
                    {
                        szallitoProfil.Szvkulf = true;
                        szallitoProfil.Banksz95 = fokonyviSzamlaszam;
                        szallitoProfil.Swift = fokonyviSzamlaszam.Substring(0, 4);
                    }
                }
            }

            // Structured address parts are used only when there is no free-text address. Otherwise
            // the free text goes into Utca and the other parts are left unset.
            if (string.IsNullOrWhiteSpace(szamla.Szallito.Cim.TovabbiCimAdatok))
            {
                szallitoProfil.Utca = szamla.Szallito.Cim.KozteruletNev;
                szallitoProfil.Kozter = szamla.Szallito.Cim.KozteruletJelleg;
                szallitoProfil.Hazszam = szamla.Szallito.Cim.Hazszam;
                szallitoProfil.Epulet = szamla.Szallito.Cim.Epulet;
                szallitoProfil.Lepcso = szamla.Szallito.Cim.Lepcsohaz;
                szallitoProfil.Emelet = szamla.Szallito.Cim.Emelet;
                szallitoProfil.Ajto = szamla.Szallito.Cim.Ajto;
            }
            else
            {
                szallitoProfil.Utca = szamla.Szallito.Cim.TovabbiCimAdatok;
            }

            // Deduplicates by partner code: an earlier profile for the same partner is dropped and
            // the new one is appended at the end.
            felszallList.RemoveAll(x => x.Vsz == szallitoProfil.Vsz);
            felszallList.Add(szallitoProfil);
        }

        /// <summary>
        /// Returns the name taken from accounting only when the caller asks for it and it is not
        /// blank. Otherwise it returns the invoice's own partner name.
        /// </summary>
        private string GetPartnernev(Szamla szamla, bool hasznalvaKonyvelesbolAtvettNev)
        {
            if (hasznalvaKonyvelesbolAtvettNev && !string.IsNullOrWhiteSpace(szamla.KonyvelesbolAtvettPartnernev))
            {
                return szamla.KonyvelesbolAtvettPartnernev;
            }

            return szamla.Partnernev;
        }

        /// <summary>
        /// Builds one forint analytic record from the invoice's first four analytic items, the
        /// number of slots the record has. The serial comes from ForintosKezdoSzamlasorszam as it
        /// is now; the caller advances it afterwards.
        /// </summary>
        private void HozzaadFelbeszList(FeladasBeallitas feladasBeallitas, Szamla szamla, bool korrekciotJelolniKell, bool atlepett = false)
        {
            // VAT collector codes are filled only when the invoice is cash-basis, the company uses
            // Ujegysz or the company is on cash-basis VAT; otherwise all four stay empty.
            bool kellAfagykod = szamla.Analitika.PenzforgalmiElszamolas || Ceg.UjegyszFelhasznalo || Ceg.PenzforgalmiAfas;

            string afagykod1 = string.Empty;
            if (kellAfagykod && szamla.Analitika.TetelekSzama > 0)
            {
                // An item with the FA VAT rate gets no collector code in its slot; its codes go
                // into the Hull65 fields below instead.
                afagykod1 = szamla.Analitika[0].AfaKulcs == Configurations.AFA_KULCS_FA ? string.Empty : szamla.Analitika[0].LevonhatoAfaGyujto;
            }

            string afagykod2 = string.Empty;
            if (kellAfagykod && szamla.Analitika.TetelekSzama > 1)
            {
                afagykod2 = szamla.Analitika[1].AfaKulcs == Configurations.AFA_KULCS_FA ? string.Empty : szamla.Analitika[1].LevonhatoAfaGyujto;
            }

            string afagykod3 = string.Empty;
            if (kellAfagykod && szamla.Analitika.TetelekSzama > 2)
            {
                afagykod3 = szamla.Analitika[2].AfaKulcs == Configurations.AFA_KULCS_FA ? string.Empty : szamla.Analitika[2].LevonhatoAfaGyujto;
            }

            string afagykod4 = string.Empty;
            if (kellAfagykod && szamla.Analitika.TetelekSzama > 3)
            {
                afagykod4 = szamla.Analitika[3].AfaKulcs == Configurations.AFA_KULCS_FA ? string.Empty : szamla.Analitika[3].LevonhatoAfaGyujto;
            }

            // Only the first item with the FA rate supplies the deductible and payable collector
            // codes for Hull65 and Hull65fel; with none, both are empty.
            AnalitikaTetel fratetel = szamla.Analitika.Tetelek.FirstOrDefault(x => x.AfaKulcs == Configurations.AFA_KULCS_FA);
            string hulaldek65 = fratetel != null ? fratetel.LevonhatoAfaGyujto : string.Empty;
            string hulaldek65fel = fratetel != null ? fratetel.FizetendoAfaGyujto : string.Empty;

            Felbesz szallitoTetel = new Felbesz()
            {
                Szamla = ((decimal)feladasBeallitas.ForintosKezdoSzamlasorszam).JobbraIgazitAnalitikaSorszam(),
                Vsz = szamla.Partnerkod,
                Vsznev = GetPartnernev(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev),
                Szallszam = szamla.Sorszam,
                Azon = szamla.Analitika.Azonosito,
                Folytelj = szamla.Analitika.SzamviteliTeljesitesDatuma.HasValue ? "H" : string.Empty,
                Szteljd = szamla.Analitika.SzamviteliTeljesitesDatuma,
                Teljdat = szamla.TeljesitesDatuma,
                Kibdat = szamla.KibocsatasDatuma,
                Esedat = szamla.Analitika.FizetesiHatarido,
                Fizmod = ((char)szamla.Analitika.FizetesMod).ToString(),
                Afakod1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].AfaKulcs : string.Empty,
                Afakod2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].AfaKulcs : string.Empty,
                Afakod3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].AfaKulcs : string.Empty,
                Afakod4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].AfaKulcs : string.Empty,
                Alap1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].NettoHuf : decimal.Zero,
                Alap2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].NettoHuf : decimal.Zero,
                Alap3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].NettoHuf : decimal.Zero,
                Alap4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].NettoHuf : decimal.Zero,
                Afa1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].AfaHuf : decimal.Zero,
                Afa2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].AfaHuf : decimal.Zero,
                Afa3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].AfaHuf : decimal.Zero,
                Afa4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].AfaHuf : decimal.Zero,
                Afagykod1 = afagykod1,
                Afagykod2 = afagykod2,
                Afagykod3 = afagykod3,
                Afagykod4 = afagykod4,
                Vegossz = szamla.Analitika.BruttoHuf,
                Pfszla = !Ceg.PenzforgalmiAfas && !Ceg.AlanyiMentes && szamla.Analitika.PenzforgalmiElszamolas,
                Hulladek = szamla.Analitika.VanForditottAfasTetel(),
                Hull65 = hulaldek65,
                Hull65fel = hulaldek65fel,
                Kerekit = szamla.Analitika.Kerekites,
                Afa132 = korrekciotJelolniKell,
                M65kjel = korrekciotJelolniKell,
                Atlepett = atlepett,
                Onrev = szamla.Onellenorzes && szamla.Analitika.VanAfaParameter(),
            };
            // When the company uses a code other than "0" for the 0% rate, each of the four rate
            // slots is passed through the replacement helper with that code.
            if (Ceg._0SzazalekosAfaKulcsKod != "0")
            {
                szallitoTetel.Afakod1 = Segedprogramok.NullaSzazalekosAfakodLecserelese(szallitoTetel.Afakod1, Ceg._0SzazalekosAfaKulcsKod);
                szallitoTetel.Afakod2 = Segedprogramok.NullaSzazalekosAfakodLecserelese(szallitoTetel.Afakod2, Ceg._0SzazalekosAfaKulcsKod);
                szallitoTetel.Afakod3 = Segedprogramok.NullaSzazalekosAfakodLecserelese(szallitoTetel.Afakod3, Ceg._0SzazalekosAfaKulcsKod);
                szallitoTetel.Afakod4 = Segedprogramok.NullaSzazalekosAfakodLecserelese(szallitoTetel.Afakod4, Ceg._0SzazalekosAfaKulcsKod);
            }
            felbeszList.Add(szallitoTetel);
        }

        /// <summary>
        /// Foreign-currency counterpart of HozzaadFelbeszList. It stores both currency and forint
        /// amounts per slot and takes its serial from DevizasKezdoSzamlasorszam.
        /// </summary>
        private void HozzaadFelkulbListahoz(FeladasBeallitas feladasBeallitas, Szamla szamla, bool kellKorrekciotJelolni, bool atlepett = false)
        {
            // The per-slot gross amounts are kept in locals because the record needs both the
            // slots and their sums.
            decimal devossz1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].Brutto : decimal.Zero;
            decimal devossz2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].Brutto : decimal.Zero;
            decimal devossz3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].Brutto : decimal.Zero;
            decimal devossz4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].Brutto : decimal.Zero;
            decimal ftossz1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].BruttoHuf : decimal.Zero;
            decimal ftossz2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].BruttoHuf : decimal.Zero;
            decimal ftossz3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].BruttoHuf : decimal.Zero;
            decimal ftossz4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].BruttoHuf : decimal.Zero;

            Felkulb szamlakulbfajl = new Felkulb()
            {
                Szamla = ((decimal)feladasBeallitas.DevizasKezdoSzamlasorszam).JobbraIgazitAnalitikaSorszam(),
                Vsz = szamla.Partnerkod,
                Vsznev = GetPartnernev(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev),
                Szallszam = szamla.Sorszam,
                Folytelj = szamla.Analitika.SzamviteliTeljesitesDatuma.HasValue ? "H" : string.Empty,
                Szteljd = szamla.Analitika.SzamviteliTeljesitesDatuma,
                Teljdat = szamla.TeljesitesDatuma,
                Kibdat = szamla.KibocsatasDatuma,
                Esedat = szamla.Analitika.FizetesiHatarido,
                Fizmod = ((char)szamla.Analitika.FizetesMod).ToString(),
                Bankkod = "MNB",
                Penznem = szamla.Devizanem,
                Arfolyam = szamla.Arfolyam,
                Arfegys = CaldarelSegedprogramok.GetArfolyamEgyseg(szamla.Devizanem),
                Ezbelf = "X",
                Afakod1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].AfaKulcs : string.Empty,
                Afakod2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].AfaKulcs : string.Empty,
                Afakod3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].AfaKulcs : string.Empty,
                Afakod4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].AfaKulcs : string.Empty,
                Devalap1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].Netto : decimal.Zero,
                Devalap2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].Netto : decimal.Zero,
                Devalap3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].Netto : decimal.Zero,
                Devalap4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].Netto : decimal.Zero,
                Devafa1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].Afa : decimal.Zero,
                Devafa2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].Afa : decimal.Zero,
                Devafa3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].Afa : decimal.Zero,
                Devafa4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].Afa : decimal.Zero,
                Devossz1 = devossz1,
                Devossz2 = devossz2,
                Devossz3 = devossz3,
                Devossz4 = devossz4,
                Ftossz1 = ftossz1,
                Ftossz2 = ftossz2,
                Ftossz3 = ftossz3,
                Ftossz4 = ftossz4,
                Vegoft = ftossz1 + ftossz2 + ftossz3 + ftossz4,
                Vegossz = devossz1 + devossz2 + devossz3 + devossz4,
                Hulladek = szamla.Analitika.VanForditottAfasTetel(),
                Szafaft = szamla.Analitika.AfaHuf,
                Pfszla = !Ceg.PenzforgalmiAfas && !Ceg.AlanyiMentes && szamla.Analitika.PenzforgalmiElszamolas,
                Eafagyf1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].FizetendoAfaGyujto : string.Empty,
                Eafagyf2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].FizetendoAfaGyujto : string.Empty,
                Eafagyf3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].FizetendoAfaGyujto : string.Empty,
                Eafagyf4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].FizetendoAfaGyujto : string.Empty,
                Eafagyl1 = szamla.Analitika.TetelekSzama > 0 ? szamla.Analitika[0].LevonhatoAfaGyujto : string.Empty,
                Eafagyl2 = szamla.Analitika.TetelekSzama > 1 ? szamla.Analitika[1].LevonhatoAfaGyujto : string.Empty,
                Eafagyl3 = szamla.Analitika.TetelekSzama > 2 ? szamla.Analitika[2].LevonhatoAfaGyujto : string.Empty,
                Eafagyl4 = szamla.Analitika.TetelekSzama > 3 ? szamla.Analitika[3].LevonhatoAfaGyujto : string.Empty,
                Azon = szamla.Analitika.Azonosito,
                M65kjel = kellKorrekciotJelolni,
                Atlepett = atlepett,
                Pu65onell = szamla.Onellenorzes && szamla.Analitika.VanAfaParameter()
            };

            // Same 0% rate code replacement as for forint records.
            if (Ceg._0SzazalekosAfaKulcsKod != "0")
            {
                szamlakulbfajl.Afakod1 = Segedprogramok.NullaSzazalekosAfakodLecserelese(szamlakulbfajl.Afakod1, Ceg._0SzazalekosAfaKulcsKod);
                szamlakulbfajl.Afakod2 = Segedprogramok.NullaSzazalekosAfakodLecserelese(szamlakulbfajl.Afakod2, Ceg._0SzazalekosAfaKulcsKod);
                szamlakulbfajl.Afakod3 = Segedprogramok.NullaSzazalekosAfakodLecserelese(szamlakulbfajl.Afakod3, Ceg._0SzazalekosAfaKulcsKod);
                szamlakulbfajl.Afakod4 = Segedprogramok.NullaSzazalekosAfakodLecserelese(szamlakulbfajl.Afakod4, Ceg._0SzazalekosAfaKulcsKod);
            }
            felkulbList.Add(szamlakulbfajl);
        }

        /// <summary>
        /// Analytic-only posting: every non-skipped invoice gets a profile, then a forint or
        /// foreign-currency analytic record depending on its direction, and only the matching
        /// serial is advanced.
        /// </summary>
        private void FeladAnalitika(FeladasBeallitas feladasBeallitas)
        {
            foreach (Szamla szamla in szamlak)
            {
                if (szamla.Kihagyva)
                {
                    continue;
                }

                HozzaadFelszallList(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev);
                // Correction marking applies only to invoices with a negative gross total and only
                // when the helper says the analytic records need it.
                bool kellKorrekciotJelolni = szamla.BruttoOsszesen < 0 && CaldarelSegedprogramok.KorrekciotAnalitikabanKellJelolni(Ceg, szamla);
                // Incoming invoices go to the forint list; any other direction goes to the
                // foreign-currency list.
                if (szamla.UgyletIrany == UgyletIranyok.Beerkezo)
                {
                    HozzaadFelbeszList(feladasBeallitas, szamla, kellKorrekciotJelolni);
                    feladasBeallitas.ForintosKezdoSzamlasorszam++;
                }
                else
                {
                    HozzaadFelkulbListahoz(feladasBeallitas, szamla, kellKorrekciotJelolni);
                    feladasBeallitas.DevizasKezdoSzamlasorszam++;
                }
            }
        }

        /// <summary>
        /// Full posting: analytic records plus journal headers and lines. ikforint, ikdeviza and
        /// penztar number journal entries from 1 within the partner, foreign-currency partner and
        /// cash journals. They restart on every call.
        /// </summary>
        private void FeladAnalitikaEsKonyveles(FeladasBeallitas feladasBeallitas, bool kellAtlepettJeloles)
        {
            int ikforint = 1;
            int ikdeviza = 1;
            int penztar = 1;
            bool hasznaltKonyvelesbolAtvettNevet = feladasBeallitas.HasznalvaKonyvelesbolAtvettNev;

            foreach (Szamla szamla in szamlak)
            {
                if (szamla.Kihagyva)
                {
                    continue;
                }

                HozzaadFelszallList(szamla, feladasBeallitas.HasznalvaKonyvelesbolAtvettNev);

                // Analytic and journal correction flags are computed separately, each requiring a
                // negative gross total plus its own company-specific condition.
                bool kellKorrekciotJelolni = szamla.BruttoOsszesen < 0 && CaldarelSegedprogramok.KorrekciotAnalitikabanKellJelolni(Ceg, szamla);
                bool kellKonyvelesbenKorrekciotJelolni = szamla.BruttoOsszesen < 0 && CaldarelSegedprogramok.KorrekciotKonyvelesbenKellJelolni(Ceg, szamla);
                // Invoices with analytic items are booked in a partner journal. Invoices without
                // any are booked only in the cash journal, further down.
                if (szamla.Analitika.TetelekSzama != 0)
                {
                    string sorszam;
                    string naplo;
                    int ikkbetu;
                    if (szamla.UgyletIrany == UgyletIranyok.Beerkezo)
                    {
                        HozzaadFelbeszList(feladasBeallitas, szamla, kellKorrekciotJelolni, kellAtlepettJeloles);
                        // The serial is read after the record is built but before it is advanced,
                        // so it equals the serial stored in that analytic record.
                        sorszam = ((decimal)feladasBeallitas.ForintosKezdoSzamlasorszam).JobbraIgazitAnalitikaSorszam();
                        naplo = feladasBeallitas.PartnerNaplo;
                        ikkbetu = ikforint;
                    }
                    else
                    {
                        HozzaadFelkulbListahoz(feladasBeallitas, szamla, kellKorrekciotJelolni, kellAtlepettJeloles);
                        sorszam = ((decimal)feladasBeallitas.DevizasKezdoSzamlasorszam).JobbraIgazitAnalitikaSorszam();
                        naplo = feladasBeallitas.DevizasPartnerNaplo;
                        ikkbetu = ikdeviza;
                    }
                    // The journal entry text is the serial, a space and the partner name, e.g.
                    // serial text then " " then the name.
                    string premeretnev = sorszam + " " + GetPartnernev(szamla, hasznaltKonyvelesbolAtvettNevet);
                    Felnf felnfKonyveles = LetrehozFelnfElem(szamla, naplo, ikkbetu, premeretnev, false, kellKonyvelesbenKorrekciotJelolni, false);
                    felnfList.Add(felnfKonyveles);

                    // Every kontír item becomes one journal line under the same journal code and
                    // entry number as the header.
                    for (int i = 0; i < szamla.Kontirozas.Tetelek.Count; i++)
                    {
                        KontirTetel kontirTetel = szamla.Kontirozas.Tetelek[i];
                        Felnt felnt = LetrehozFelntElem(kontirTetel, naplo, ikkbetu);
                        felntList.Add(felnt);
                    }
                    // Készpénzes forintos számlát a pénztár naplóba is fel kell adni
                    if (Ceg.KeszpenzesSzamlakatRogziteniKellAnalitikabaEsKonyvelesbe && szamla.Analitika.KeszpenzJellegu() && szamla.Devizanem == "HUF")
                    {
                        // The cash journal entry reuses the partner entry text and carries no
                        // correction or small-taxpayer flag.
                        Felnf felnfPenztar = LetrehozFelnfElem(szamla, feladasBeallitas.PenztarNaplo, penztar, premeretnev, false, false, false);
                        felnfList.Add(felnfPenztar);
                        // The first cash line uses the company's cash ledger account on the same
                        // side as the first kontír item, with that item's amount. The branch reads
                        // item 0, so it relies on the invoice having at least one kontír item.
                        Felnt folhatralevoFelnt = new Felnt() { Naplo = feladasBeallitas.PenztarNaplo, Sorszam = penztar.ToString(), TK = szamla.Kontirozas.Tetelek[0].TK == TKJelzes.Tartozik ? "T" : "K", Fokszam = Ceg.PenztarFokszam_BSz, Ossz = szamla.Kontirozas.Tetelek[0].Osszeg, Alapafa = string.Empty, Afagykod = string.Empty, Afakod = string.Empty, Gyujto = string.Empty };
                        felntList.Add(folhatralevoFelnt);

                        // The second line books the same amount on the opposite side to the first
                        // kontír item's account, so the entry balances, e.g. T 1000 on the cash
                        // account and K 1000 on the item's account.
                        Felnt penztarFelnt = new Felnt()
                        {
                            Naplo = feladasBeallitas.PenztarNaplo,
                            Sorszam = penztar.ToString(),
                            TK = folhatralevoFelnt.TK == "T" ? "K" : "T",
                            Fokszam = szamla.Kontirozas.Tetelek[0].FokonyviSzam,
                            Ossz = szamla.Kontirozas.Tetelek[0].Osszeg,
                            Alapafa = string.Empty,
                            Afagykod = string.Empty,
                            Afakod = string.Empty,
                            Gyujto = string.Empty
                        };
                        felntList.Add(penztarFelnt);
                        // The cash counter is shared with invoices that have no analytic items, so
                        // both kinds get consecutive entry numbers in the cash journal.
                        ++penztar;

                    }
                    // Only the sequence of the direction used is advanced, keeping the forint and
                    // foreign-currency serials and journal counters apart.
                    if (szamla.UgyletIrany == UgyletIranyok.Beerkezo)
                    {
                        ++feladasBeallitas.ForintosKezdoSzamlasorszam;
                        ++ikforint;
                    }
                    else
                    {
                        ++feladasBeallitas.DevizasKezdoSzamlasorszam;
                        ++ikdeviza;
                    }
                }
                else
                {
                    // Invoices without analytic items get no analytic record and use no analytic
                    // serial; the entry text is just the partner name.
                    string szamlapremeretnev = GetPartnernev(szamla, hasznaltKonyvelesbolAtvettNevet);
                    // Here the small-taxpayer flag of the analytic section is passed on to the
                    // journal header.
                    Felnf felnfKonyveles = LetrehozFelnfElem(szamla, feladasBeallitas.PenztarNaplo, penztar, szamlapremeretnev, false, kellKonyvelesbenKorrekciotJelolni, szamla.Analitika.Kisadozo);
                    felnfList.Add(felnfKonyveles);

                    for (int i = 0; i < szamla.Kontirozas.Tetelek.Count; i++)
                    {
                        KontirTetel kontirTetel = szamla.Kontirozas.Tetelek[i];
                        Felnt felnt = LetrehozFelntElem(kontirTetel, feladasBeallitas.PenztarNaplo, penztar);
                        felntList.Add(felnt);
                    }
                    // Advanced once per such invoice after all its lines, so every line of the
                    // invoice shares one cash entry number.
                    ++penztar;
                }
            }
        }

        /// <summary>
        /// Megadja a paraméterben kapott számlaszámból a növekményt.
        /// </summary>
        private decimal GetKezdoSzamlaSorszam(string filter)
        {
            // Takes the first matching row's sorszam text and adds one, e.g. "41" gives 42. An
            // empty result or unparsable text throws, and the public callers catch that.
            return decimal.Parse(konyvelesbolAtvettAdatok.SorszamDbf.Select(filter)[0].Field<string>("sorszam")) + decimal.One;
        }
    }
}
