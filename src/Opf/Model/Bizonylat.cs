using System;
using System.ComponentModel;

namespace Konverter.Opf.Model
{
    /// <summary>
    /// A document read from a journal file: receipt, cash report or daily closing report.
    /// </summary>
    public abstract class Bizonylat
    {
        protected Bizonylat(Naploallomany naploallomany, DateTime idopont)
        {
            Naploallomany = naploallomany;
            Idopont = idopont;
        }

        public abstract string Tipus { get; }
        public DateTime Idopont { get; protected set; }
        public string Allomany => Naploallomany.Megnevezes;

        [Browsable(false)]
        public Naploallomany Naploallomany { get; }
    }
}
