/*
 * Builds header (Felnf) and line (Felnt) records for posting invoices, marks posted invoices as
 * processed, and checks whether a range of invoice serial numbers is already used in the
 * accounting program's DBF tables. The two builders take the same naplo and sorszam, which tie a
 * header to its lines. Each collision check reads a whole DBF table per call. The company kept in
 * Ceg supplies the DBF path, the program type and the zero-rate VAT code.
 */
using Konverter.Core;
using Konverter.Core.Dbf;
using Konverter.Core.Models;
using Konverter.Data;
using Konverter.Data.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Konverter.Caldarel.Models
{
    public class FeladasModel : BaseModel
    {
        /// <summary>
        /// The invoices to mark as processed; only the three-argument constructor sets this list.
        /// </summary>
        protected SzamlaSortableBindingList szamlak;
        protected KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok;

        public Ceg Ceg {get; set;}
        public FeladasModel(Ceg ceg) : base(ceg)
        {
            this.Ceg = ceg;
        }

        public FeladasModel(Ceg ceg, SzamlaSortableBindingList szamlak, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok) : base(ceg)
        {
            this.Ceg = ceg;
            this.szamlak = szamlak;
            this.konyvelesbolAtvettAdatok = konyvelesbolAtvettAdatok;
        }

        /// <summary>
        /// Needs the constructor that takes szamlak; with the other one the list is null and the
        /// loop throws. Skipped invoices and those without CaldarelAdat keep their state. All changes
        /// are committed with one SaveChanges.
        /// </summary>
        public void BeallitSzamlakAllapotatFeldolgozottra()
        {
            foreach (Szamla szamla in szamlak)
            {
                if (!szamla.Kihagyva && szamla.CaldarelAdat != null)
                {
                    szamla.CaldarelAdat.Allapot = CaldarelAdatAllapot.Feldolgozott;
                }
            }

            KonverterDbContext.GetDb().SaveChanges();
        }

        protected Felnf LetrehozFelnfElem(Szamla szamla, string naplo, int sorszam, string szoveg, bool kimenoSzamla, bool korrekciosTetel = false, bool kellKataJeloles = false)
        {
            // Bizev keeps the last two digits of the issue year (2024 gives "24"), while Honap and
            // Bizdat are the two-digit month and day. Afa132 and M65kjel both follow
            // korrekciosTetel. Onrev is true only for self-checked invoices whose coding has a VAT
            // parameter, or where neither coding nor analytics has one. Coding without a VAT
            // parameter but analytics with one gives false.
            return new Felnf
            {
                Naplo = naplo,
                Sorszam = sorszam.ToString(),
                Bizev = szamla.KibocsatasDatuma.Year.ToString().Substring(2, 2),
                Honap = szamla.KibocsatasDatuma.ToString("MM"),
                Bizdat = szamla.KibocsatasDatuma.ToString("dd"),
                Bizszam = szamla.Sorszam,
                Szoveg = szoveg,
                Teljdat = szamla.TeljesitesDatuma,
                Afakotd = szamla.Analitika.AfaKotelezettsegDatuma,
                Kszteljd = szamla.Analitika.SzamviteliTeljesitesDatuma,
                Nfvsz = Segedprogramok.GeneralNfvsz(szamla.Partnerkod, kimenoSzamla),
                Afa132 = korrekciosTetel,
                M65kjel = korrekciosTetel,
                Onrev = szamla.Onellenorzes && (szamla.Kontirozas.VanAfaParameter() || (!szamla.Analitika.VanAfaParameter() && !szamla.Kontirozas.VanAfaParameter())),
            };
        }

        protected Felnt LetrehozFelntElem(KontirTetel item, string naplo, int sorszam)
        {
            string afaGyujto = item.AfaGyujto;
            string afaKulcs = item.AfaKulcs;

            // Lines with VAT direction XA or XF carry no collector code or rate code.
            if (item.AfaIrany == "XA" || item.AfaIrany == "XF")
            {
                afaGyujto = null;
                afaKulcs = null;
            }

            // TK 0 gives "T"; any other value gives "K".
            var felnt = new Felnt
            {
                Naplo = naplo,
                Sorszam = sorszam.ToString(),
                TK = (item.TK == 0 ? "T" : "K"),
                Fokszam = item.FokonyviSzam,
                Ossz = item.Osszeg,
                Alapafa = item.AfaIrany,
                Afagykod = afaGyujto,
                Afakod = afaKulcs,
                Gyujto = item.Gyujto,
            };

            // When the company uses its own code for the zero rate, the helper swaps the rate
            // code. This step runs after the XA/XF clearing, so those lines pass null to it.
            if (Ceg._0SzazalekosAfaKulcsKod != "0")
            {
                felnt.Afakod = Segedprogramok.NullaSzazalekosAfakodLecserelese(felnt.Afakod, Ceg._0SzazalekosAfaKulcsKod);
            }

            return felnt;
        }

        public bool ForintosKimenoSzamlaSorszamUtkozik(int kezdoSorszam, int zaroSorszam)
        {            
            // Reads the table once, then compares each number from kezdoSorszam up to, but not
            // including, zaroSorszam as a plain decimal string. For example, 5 and 8 check 5, 6
            // and 7, and a stored "005" does not match 5. When kezdoSorszam is not below
            // zaroSorszam, the result is false.
            List<Kisz> kiszDbf = DbfHelpers.KiszDbfBeolvasasa(Ceg.KonyvelesiAllomanyEleresiUtvonala, Ceg.Konyveloprogram);
            for (int i = kezdoSorszam; i < zaroSorszam; i++)
            {
                if (kiszDbf.Any(k => k.Szamla == i.ToString()))
                {
                    return true;
                }
            }

            return false;
        }

        public bool DevizasKimenoSzamlaSorszamUtkozik(int kezdoSorszam, int zaroSorszam)
        {
            // Same range check as ForintosKimenoSzamlaSorszamUtkozik, against the Kulkisz table.
            List<Kulkisz> kulkiszDbf = DbfHelpers.KulkiszDbfBeolvasasa(Ceg.KonyvelesiAllomanyEleresiUtvonala, Ceg.Konyveloprogram);
            for (int i = kezdoSorszam; i < zaroSorszam; i++)
            {
                if (kulkiszDbf.Any(k => k.Szamla == i.ToString()))
                {
                    return true;
                }
            }

            return false;
        }

        public bool ForintosBejovoSzamlaSorszamUtkozik(int kezdoSorszam, int zaroSorszam)
        {
            // Same range check, against the Besz table.
            List<Besz> beszDbf = DbfHelpers.BeszDbfBeolvasasa(Ceg.KonyvelesiAllomanyEleresiUtvonala, Ceg.Konyveloprogram);
            for (int i = kezdoSorszam; i < zaroSorszam; i++)
            {
                if (beszDbf.Any(b => b.Szamla == i.ToString()))
                {
                    return true;
                }
            }

            return false;
        }

        public bool DevizasBejovoSzamlaSorszamUtkozik(int kezdoSorszam, int zaroSorszam)
        {
            // Same range check, against the Kulbesz table.
            List<Kulbesz> kulbeszDbf = DbfHelpers.KulbeszDbfBeolvasasa(Ceg.KonyvelesiAllomanyEleresiUtvonala, Ceg.Konyveloprogram);
            for (int i = kezdoSorszam; i < zaroSorszam; i++)
            {
                if (kulbeszDbf.Any(k => k.Szamla == i.ToString()))
                {
                    return true;
                }
            }

            return false;
        }

    }
}
