/*
 * Holds five values set once by an internal constructor through private setters, with a ToString
 * for display.
 */
namespace Konverter.Core.Models.Dbf
{
    public class NaploDbfRekord
    {
        internal NaploDbfRekord(string naplo, string naplonev, string naplofok, bool? naplotk, string atlepszla)
        {
            Naplo = naplo;
            Naplonev = naplonev;
            Naplofok = naplofok;
            Naplotk = naplotk;
            Atlepszla = atlepszla;
        }

        public string Naplo { get; private set; }
        public string Naplonev { get; private set; }
        public string Naplofok { get; private set; }
        public bool? Naplotk { get; private set; }
        public string Atlepszla { get; private set; }

        /// <summary>
        /// Atlepszla is the one property left out of this text, and a null Naplotk prints as empty.
        /// </summary>
        public override string ToString()
        {
            return $"(Naplo: {Naplo}, Naplonev: {Naplonev}, Naplofok: {Naplofok}, Naplotk: {Naplotk})";
        }
    }
}
