/*
 * Attaches the given action to the Leave event of each control in a tree. Form, Panel,
 * SplitContainer, TabControl, GroupBox and Label are skipped, but their children are still
 * visited.
 */
using System;
using System.Windows.Forms;

namespace Konverter.Core.Helpers
{
    public static class UIHelper
    {
        public static void LeaveEventreFeliratkozas(Control.ControlCollection controls, Action<Control> leaveEsemenyBeallitasa)
        {
            foreach (Control control in controls)
            {
                if (!(control is Form || control is Panel || control is SplitContainer || control is TabControl || control is GroupBox || control is Label))
                {
                    // Each call adds another handler, so running this twice on one tree fires the
                    // action twice per Leave.
                    control.Leave += (sender, e) => leaveEsemenyBeallitasa(control);
                }
                if (control.HasChildren)
                {
                    LeaveEventreFeliratkozas(control.Controls, leaveEsemenyBeallitasa);
                }
            }
        }
    }
}
