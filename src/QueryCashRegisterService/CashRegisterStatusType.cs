using System;

namespace Konverter.QueryCashRegisterService
{
    /// <summary>
    /// One cashRegisterStatus item of NAV's queryCashRegisterStatus answer (OPF 1.0 api).
    /// </summary>
    public class CashRegisterStatusType
    {
        public string APNumber { get; set; }
        public DateTime? lastCommunicationDate { get; set; }
        public DateTime? lastFileDate { get; set; }
        public int? minAvailableFileNumber { get; set; }
        public int? maxAvailableFileNumber { get; set; }
    }
}
