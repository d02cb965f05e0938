using System.Collections.Generic;
using System.Linq;

namespace Konverter.Opf.Model
{
    /// <summary>
    /// Daily closing report (NFN records of one closing number): turnover, returns, deposits and
    /// voids per VAT group (A 5%, B 18%, C 27%, D AJT, E TAM).
    /// </summary>
    public class NapiForgalmiJelentes : Bizonylat
    {
        public NapiForgalmiJelentes(V2_AEEnaplo.P11 p11, Naploallomany naploallomany) : base(naploallomany, p11.DTS)
        {
            ZarasSorszam = p11.ZSZ;
            AddRekord(p11);
        }

        public NapiForgalmiJelentes(V1_AEEnaplo.P11 p11, Naploallomany naploallomany) : base(naploallomany, p11.DTS)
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

        public void AddRekord(V2_AEEnaplo.P11 p11) =>
            Hozzaad(p11.NFO, p11.DTS, (p11.GYU ?? []).Select(g => (g.VC, g.FO, g.VI, g.GO, g.SZ)));

        public void AddRekord(V1_AEEnaplo.P11 p11) =>
            Hozzaad(p11.NFO, p11.DTS, (p11.GYU ?? []).Select(g => (g.VC, g.FO, g.VI, g.GO, g.SZ)));

        private void Hozzaad(decimal napiForgalom, System.DateTime idopont, IEnumerable<(string vc, decimal fo, decimal vi, decimal go, decimal sz)> gyujtok)
        {
            NapiForgalom += napiForgalom;
            if (idopont > Idopont) Idopont = idopont;
            foreach (var (vc, fo, vi, go, sz) in gyujtok)
            {
                switch (vc)
                {
                    case "A": NapiForgalom05 += fo; Visszaru05 += vi; Gongyoleg05 += go; Sztorno05 += sz; break;
                    case "B": NapiForgalom18 += fo; Visszaru18 += vi; Gongyoleg18 += go; Sztorno18 += sz; break;
                    case "C": NapiForgalom27 += fo; Visszaru27 += vi; Gongyoleg27 += go; Sztorno27 += sz; break;
                    case "D": NapiForgalomAjt += fo; VisszaruAjt += vi; GongyolegAjt += go; SztornoAjt += sz; break;
                    case "E": NapiForgalomTam += fo; VisszaruTam += vi; GongyolegTam += go; SztornoTam += sz; break;
                }
            }
        }
    }
}
