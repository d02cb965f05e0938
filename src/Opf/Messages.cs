/*
 * Keeps the Hungarian texts of the cash register screens as constants; those with placeholders are
 * composite format strings the caller fills in.
 */
namespace Konverter.Opf
{
    /// <summary>
    /// Texts of the cash register (OPF) screens.
    /// </summary>
    public static class Messages
    {
        public const string BezarjaKepernyot = "Biztosan bezárja a képernyőt?";
        /// <summary>
        /// {0} and {1} take the start and the end of the queried period.
        /// </summary>
        public const string MegadottIdoszakbanNincsFeldolgozhatoPenztargepAdat = "A megadott időszakban ({0} - {1}) nincs feldolgozható pénztárgép adat!";
        public const string BetoltendoAdatokhozNincsRogzitvePenztargep = "A betöltendő adatokhoz tartozó pénztárgépek nincsenek rögzítve a cégtörzsben: {0}";
        /// <summary>
        /// {0} takes the register numbers that have no entry, whose data is then not loaded.
        /// </summary>
        public const string PenztargepNincsRogzitve = "A következő AP számú pénztárgépek nincsenek rögzítve a cégtörzsben, adataik nem töltődnek be: {0}";
        public const string SzeretneBetolteniPenztargepeknekAdatait = "Szeretné betölteni a rögzített pénztárgépek adatait?";
        public const string TargyiAdomentesTeleketAfaParamterrelSzeretneFeladni = "A tárgyi adómentes (TAM) tételeket áfa-paraméterrel szeretné feladni?";
    }
}
