/*
 * Builds a daily closing report by summing closing records: the constructor takes the first
 * record's timestamp and closing number, and AddRekord adds each record's total and its
 * per-VAT-group turnover, returns, deposits and voids into running decimal properties. Setters are
 * private except ValutaOsszegeForintban, which AddRekord never changes.
 */
namespace Konverter.Opf.Model
{
    /// <summary>
    /// Daily closing report (NFN records of one closing number): turnover, returns, deposits and
    /// voids per VAT group (A 5%, B 18%, C 27%, D AJT, E TAM).
    /// </summary>
    public class NapiForgalmiJelentes : Bizonylat
    {
        /// <summary>
        /// The first record goes through AddRekord like any later one so its amounts are counted;
        /// base gets its DTS as the starting time.
        /// </summary>
        public NapiForgalmiJelentes(NapiZarasRekord p11, Naploallomany naploallomany) : base(naploallomany, p11.DTS)
        {
            ZarasSorszam = p11.ZSZ;
            AddRekord(p11);
        }

        public override string Tipus => "Napi forgalmi jelentés";
        public string ApSzam => Naploallomany.ApSzam;
        public string ZarasSorszam { get; }
        public System.DateTime KiadasIdopontja => Idopont;
        public decimal NapiForgalom { get; private set; }
        public decimal NapiForgalom05 { get; private set; }
        public decimal NapiForgalom18 { get; private set; }
        public decimal NapiForgalom27 { get; private set; }
        public decimal NapiForgalomAjt { get; private set; }
        public decimal NapiForgalomTam { get; private set; }
        public decimal Visszaru05 { get; private set; }
        public decimal Visszaru18 { get; private set; }
        public decimal Visszaru27 { get; private set; }
        public decimal VisszaruAjt { get; private set; }
        public decimal VisszaruTam { get; private set; }
        public decimal Gongyoleg05 { get; private set; }
        public decimal Gongyoleg18 { get; private set; }
        public decimal Gongyoleg27 { get; private set; }
        public decimal GongyolegAjt { get; private set; }
        public decimal GongyolegTam { get; private set; }
        public decimal Sztorno05 { get; private set; }
        public decimal Sztorno18 { get; private set; }
        public decimal Sztorno27 { get; private set; }
        public decimal SztornoAjt { get; private set; }
        public decimal SztornoTam { get; private set; }
        public decimal ValutaOsszegeForintban { get; set; }

        public void AddRekord(NapiZarasRekord p11)
        {
            NapiForgalom += p11.NFO;
            // Idopont ends as the latest DTS seen: records stamped 21:58 and 22:03 leave 22:03.
            if (p11.DTS > Idopont) Idopont = p11.DTS;
            // A record without groups adds only its NFO to NapiForgalom.
            foreach (var g in p11.GYU ?? [])
            {
                // Codes are compared exactly; any other code, lower case included, is skipped and
                // its FO, VI, GO and SZ are dropped.
                switch (g.VC)
                {
                    // Two records with group A turnover 800 and 200 give NapiForgalom05 1000; each
                    // of the four sums of a group grows on its own.
                    case "A": NapiForgalom05 += g.FO; Visszaru05 += g.VI; Gongyoleg05 += g.GO; Sztorno05 += g.SZ; break;
                    case "B": NapiForgalom18 += g.FO; Visszaru18 += g.VI; Gongyoleg18 += g.GO; Sztorno18 += g.SZ; break;
                    case "C": NapiForgalom27 += g.FO; Visszaru27 += g.VI; Gongyoleg27 += g.GO; Sztorno27 += g.SZ; break;
                    case "D": NapiForgalomAjt += g.FO; VisszaruAjt += g.VI; GongyolegAjt += g.GO; SztornoAjt += g.SZ; break;
                    case "E": NapiForgalomTam += g.FO; VisszaruTam += g.VI; GongyolegTam += g.GO; SztornoTam += g.SZ; break;
                }
            }
        }
    }
}
