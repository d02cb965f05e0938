using System.Reflection;
using System.Windows.Forms;

namespace Konverter.Core
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Sets the protected DoubleBuffered property of a control.
        /// </summary>
        public static void DoubleBuffered(this Control control, bool engedelyezve)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, engedelyezve, null);
        }
    }
}
