using System.Collections.Generic;
using Konverter.Ptgadat.Presenters;

namespace Konverter.Ptgadat.Views.Interfaces
{
    /// <summary>
    /// Screen of the PTGADAT / e-ÁFA cash register file import.
    /// </summary>
    public interface IPtgadatView
    {
        PtgadatPresenter Presenter { set; }
        /// <summary>
        /// The grid's data source: the presenter's filtered list of rows.
        /// </summary>
        object BindingSource { set; }
        bool BtnPtgadatFajlBeolvasasaEnabeld { set; }
        bool BtnEafaFajlBeolvasasaEnabled { set; }
        bool BtnFeladasEnabled { set; }
        bool CmbApSzamokEnabled { set; }
        bool ZarasSorszamModosithato { set; }
        string KivalasztottApSzam { get; }
        void CmsMuvetelekElrejtese();
        void CmsMuvetelekEngedelyezese();
        void CmbApSzamFeltoltese(List<string> apSzamok);
        void OszlopSzelessegekBeallitasa();
        void DgvPenztargepAdatokFrissitese();
        void Show();
    }
}
