using System.Net.Http;
using System.Reflection;

namespace Konverter
{
    public static class Program
    {
        public const string EV = "2026";
        /// <summary>
        /// Set by the licence check; without a valid activation code the program stays FREE.
        /// </summary>
        public static ProgramVerzio PROGRAM_VERZIO = ProgramVerzio.FREE;
        public static readonly Tulajdonos programTulajdonos = new Tulajdonos { Nev = "Demó", Adoszam = "" };
        public static readonly string verzioszam = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        public static string KivalasztottKonyvelesiEv = EV;
        public static bool TesztMod;
        public static bool KAPCSOLODAS_NAV_TESZT_RENDSZERHEZ;
        public static readonly HttpClient HttpClient = new HttpClient();
        /// <summary>
        /// Starting analytics serial numbers when the bookkeeping program's serial table gives none.
        /// </summary>
        public const decimal ForintosAnalitikaKezdoSorszam = 1;
        public const decimal DevizasAnalitikaKezdoSorszam = 1;

        /// <summary>
        /// Registered owner of the licence ("Demó" without one).
        /// </summary>
        public class Tulajdonos
        {
            public string Nev { get; set; }
            public string Adoszam { get; set; }
        }
    }
}
