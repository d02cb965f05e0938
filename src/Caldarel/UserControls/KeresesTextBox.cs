using System.Windows.Forms;

namespace Konverter.Caldarel.UserControls
{
    /// <summary>
    /// Search box of the invoice lists.
    /// </summary>
    public class KeresesTextBox : TextBox
    {
    }
}
