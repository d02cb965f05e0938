/*
 * Model for the automatic download log. It loads entries, returns them as an ExtendedBindingList,
 * deletes them, and reports whether the worker runs and whether deletion is allowed.
 */
using Konverter.Data.Entities;

namespace Konverter.Core.Models
{
    public interface IAutomataModel
    {
        bool AutomataLetoltesWokerFut { get; }
        bool AutomataNaplobejegyzesekTorolhetok { get; }
        void AutomataNaplobejegyzesekBetoltese();
        ExtendedBindingList<AutomataLetoltesNaplo> AutomataLetoltesNaplobejegyzesekLekerese();
        void AutomataNaplobejegyzesekTorlese();
        void AutomataLetoltesWorkerFutattasa();
    }
}
