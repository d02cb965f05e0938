using System.Windows.Forms;

namespace Konverter
{
    /// <summary>
    /// The main window as its child screens and presenters see it (KonverterForm).
    /// </summary>
    public interface IMainView
    {
        string FolyamatJelzo { get; set; }
        Control ElmentettControl { get; set; }
        Control.ControlCollection Controls { get; }
        void BeallitMenuAllapot(bool allapot);
        void MenuEngedelyezese();
        void ClearAutomataDonwloadToolStripLabel();
    }
}
