using System;
using Konverter.QueryCashRegisterService;

namespace Konverter.Opf.Model
{
    /// <summary>
    /// A cash register of the company as NAV's status query lists it, with the range of journal
    /// file numbers that can be downloaded.
    /// </summary>
    public class Penztargep
    {
        public string ApSzam { get; }
        public DateTime? UtolsoKommunikacio { get; }
        public DateTime? UtolsoFajlDatuma { get; }
        public int ElsoElerhetoAllomanySorszama { get; }
        public int UtolsoElerhetoAllomanySorszama { get; }

        public Penztargep(CashRegisterStatusType q)
        {
            ApSzam = q.APNumber;
            UtolsoKommunikacio = q.lastCommunicationDate;
            UtolsoFajlDatuma = q.lastFileDate;
            ElsoElerhetoAllomanySorszama = q.minAvailableFileNumber ?? 1;
            UtolsoElerhetoAllomanySorszama = q.maxAvailableFileNumber ?? 0;
        }

        public override string ToString() =>
            $"Pénztárgép {ApSzam}: állományok {ElsoElerhetoAllomanySorszama}-{UtolsoElerhetoAllomanySorszama}, utolsó kommunikáció {UtolsoKommunikacio}";
    }
}
