using System.Windows.Forms;

namespace Konverter.Core
{
    /// <summary>
    /// Message boxes for presenters that import this class with using static.
    /// </summary>
    public static class UIHelpers
    {
        public static void ErrorMsgBoxMegjelenitese(string uzenet)
        {
            MessageBox.Show(uzenet, "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// figyelmeztetes shows the warning icon instead of the information icon.
        /// </summary>
        public static void InformationMsgBoxMegjelenitese(string uzenet, bool figyelmeztetes)
        {
            MessageBox.Show(uzenet, "Figyelem!", MessageBoxButtons.OK, figyelmeztetes ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }
    }
}
