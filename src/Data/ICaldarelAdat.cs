using System;

namespace Konverter.Data
{
    /// <summary>
    /// Common view of a downloaded outgoing (KSzOsaAdat) or incoming (BSzOdaAdat) invoice.
    /// </summary>
    public interface ICaldarelAdat
    {
        string SzamlaSorszam { get; }
        string PartnerAdoszam { get; }
        string Partnernev { get; }
        DateTime? TeljesitesDatuma { get; }
        DateTime KibocsatasDatuma { get; }
        decimal BruttoVegosszeg { get; }
        string Devizanem { get; }
        CaldarelAdatAllapot Allapot { get; set; }
    }
}
