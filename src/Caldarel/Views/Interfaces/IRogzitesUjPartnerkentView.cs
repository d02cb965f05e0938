/*
 * PartnerKod and Nev can be read back, while the address and tax identifier fields are write-only.
 * Only the code and the name travel from this form to its caller.
 */
using System;
namespace Konverter.Caldarel.Views.Interfaces
{
    public interface IRogzitesUjPartnerkentView : IView
    {
        event EventHandler BezarView;
        event EventHandler Ment;
        string PartnerKod { get; set; }
        string Nev { get; set; }
        string Cim { set; }
        string Adoszam { set; }
        string KozossegiAdoszam { set; }
        string HarmadikOrszagbeliAdoazonosito { set; }
        void InfoMegjelenitese(string uzenet, bool figyelmeztetes = false);
        void BeallitNevEnabled(bool allapot);
    }
}
