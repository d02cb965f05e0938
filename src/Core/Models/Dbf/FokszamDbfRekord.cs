/*
 * Holds ten values set once by an internal constructor, so only code in the same assembly creates
 * instances. The private setters are used only by that constructor, and ToString prints all ten
 * values.
 */
namespace Konverter.Core.Models.Dbf
{
    public class FokszamDbfRekord
    {
        internal FokszamDbfRekord(string fokszam, string foknev, string foknev2, string foknev3, bool? konyvel, bool? kapcsafa, string afafoksz, string afagykod, string afakod, string defgyujt)
        {
            Fokszam = fokszam;
            Foknev = foknev;
            Foknev2 = foknev2;
            Foknev3 = foknev3;
            Konyvel = konyvel;
            Kapcsafa = kapcsafa;
            Afafoksz = afafoksz;
            Afagykod = afagykod;
            Afakod = afakod;
            Defgyujt = defgyujt;
        }

        public string Fokszam { get; private set; }
        public string Foknev { get; private set; }
        public string Foknev2 { get; private set; }
        public string Foknev3 { get; private set; }
        /// <summary>
        /// Null is distinct from false here, and a null prints as an empty value in ToString.
        /// </summary>
        public bool? Konyvel { get; private set; }
        public bool? Kapcsafa { get; private set; }
        public string Afafoksz { get; private set; }
        public string Afagykod { get; private set; }
        public string Afakod { get; private set; }
        public string Defgyujt { get; private set; }

        /// <summary>
        /// Null strings and null booleans both come out empty; for example, a null Konyvel yields
        /// "Konyvel: , Kapcsafa: ...".
        /// </summary>
        public override string ToString()
        {
            return "(Fokszam: " + Fokszam + ", Foknev: " + Foknev + ", Foknev2: " + Foknev2 + ", Foknev3: " + Foknev3 + ", "
                + $"Konyvel: {Konyvel}, Kapcsafa: {Kapcsafa}, Afafoksz: {Afafoksz}, Afagykod: {Afagykod}, "
                + "Afakod: " + Afakod + ", Defgyujt: " + Defgyujt + ")";
        }
    }
}
