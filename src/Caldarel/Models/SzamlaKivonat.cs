using System;
using Konverter.Data;

namespace Konverter.Caldarel.Models;

/// <summary>
/// One row of the download grid: an invoice digest from NAV and its download state.
/// </summary>
public class SzamlaKivonat
{
    public enum SzamlaKivonatAllapot
    {
        Letoltendo,
        /// <summary>Already stored in the database.</summary>
        Letoltott,
        /// <summary>Downloaded and stored just now.</summary>
        Letolve,
        Hibas,
        NemTamogatottVerzio
    }

    public bool Letoltendo { get; set; }
    public string SzamlaSorszam { get; set; }
    public string Partnernev { get; set; }
    public string Adotorzsszam { get; set; }
    public string CsoporttagAdotorzsszam { get; set; }
    public DateTime KibocsatasDatuma { get; set; }
    public DateTime? TeljesitesDatuma { get; set; }
    public decimal? BruttoVegosszeg { get; set; }
    public string Devizanem { get; set; }
    public FizetesModTipus? FizesetiModTipus { get; set; }
    public string TranzakcioAzonosito { get; set; }
    public SzamlaKivonatAllapot Allapot { get; set; }
    public string Uzenet { get; set; }
    public bool Letoltve { get; set; }
    public string Xml { get; set; }
}
