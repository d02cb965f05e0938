/*
 * Keeps two binding lists over the company's stored NAV rows, either outgoing (Ceg.CaldarelAdatok)
 * or incoming (Ceg.BejovoSzamlak), as chosen by the constructor flag. Each state change is saved
 * through KonverterDbContext, and the downloaded list is then rebuilt through SzuresiFeltetel, so
 * views see the new state at once. Adding a row to the processing list moves it from Letoltott to
 * Feldolgozatlan, and removing it moves it back. ModositAllapot can set any state. Rows can also
 * be exported as CSV or raw XML, or deleted from the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Konverter.Data;
using Konverter.Data.Entities;

namespace Konverter.Caldarel.Models;

/// <summary>
/// The stored NAV invoice rows of the company: the filtered list of downloaded rows and the list
/// handed on for processing.
/// </summary>
public class CaldarelAdatokKezeleseModel : ICaldarelAdatokKezeleseModel
{
    public CaldarelAdatokKezeleseModel(Ceg ceg, KonyvelesbolAtvettAdatok konyvelesbolAtvettAdatok, bool kimenoSzamlaFeldolgozas)
    {
        Ceg = ceg;
        KonyvelesbolAtvettAdatok = konyvelesbolAtvettAdatok;
        KimenoSzamlaFeldolgozas = kimenoSzamlaFeldolgozas;
    }

    public bool KimenoSzamlaFeldolgozas { get; }
    public Ceg Ceg { get; }
    public KonyvelesbolAtvettAdatok KonyvelesbolAtvettAdatok { get; }
    public CaldarelAdatSortableBindingList LetoltottCaldarelAdatok { get; } = new CaldarelAdatSortableBindingList();
    public CaldarelAdatSortableBindingList FeldolgozandoCaldarelAdatok { get; } = new CaldarelAdatSortableBindingList();
    /// <summary>
    /// The default filter passes every row. A new filter takes effect at the next refresh.
    /// </summary>
    public Func<ICaldarelAdat, bool> SzuresiFeltetel { get; set; } = x => true;

    private IEnumerable<ICaldarelAdat> OsszesAdat => KimenoSzamlaFeldolgozas ? Ceg.CaldarelAdatok.Cast<ICaldarelAdat>() : Ceg.BejovoSzamlak;

    /// <summary>
    /// Only downloaded rows can be taken for processing; they become Feldolgozatlan until posted.
    /// The other rows are returned as rejected.
    /// </summary>
    public (bool, List<ICaldarelAdat>) HozzaadFeldolgozandoCaldarelAdatokhoz(List<ICaldarelAdat> caldarelAdat)
    {
        var elutasitott = new List<ICaldarelAdat>();
        foreach (var adat in caldarelAdat)
        {
            // Rows that are already Feldolgozatlan are neither added again nor reported, so they
            // are not duplicated in the list.
            if (adat.Allapot == CaldarelAdatAllapot.Letoltott)
            {
                adat.Allapot = CaldarelAdatAllapot.Feldolgozatlan;
                FeldolgozandoCaldarelAdatok.Add(adat);
            }
            else if (adat.Allapot != CaldarelAdatAllapot.Feldolgozatlan)
            {
                elutasitott.Add(adat);
            }
        }
        // A single SaveChanges after the loop persists every state change.
        KonverterDbContext.GetDb().SaveChanges();
        FrissitLetoltottCaldarelAdatok();
        // The flag is true when at least one row was rejected.
        return (elutasitott.Count > 0, elutasitott);
    }

    public void EltavolitFeldolgozandoCaldarelAdatokbol(List<ICaldarelAdat> caldarelAdat)
    {
        foreach (var adat in caldarelAdat)
        {
            // Resets the row to Letoltott whatever its earlier state was.
            adat.Allapot = CaldarelAdatAllapot.Letoltott;
            FeldolgozandoCaldarelAdatok.Remove(adat);
        }
        KonverterDbContext.GetDb().SaveChanges();
        FrissitLetoltottCaldarelAdatok();
    }

    public void FrissitLetoltottCaldarelAdatok()
    {
        LetoltottCaldarelAdatok.Clear();
        foreach (var adat in OsszesAdat.Where(SzuresiFeltetel))
            LetoltottCaldarelAdatok.Add(adat);
    }

    public void TorolCaldarelAdatok()
    {
        var db = KonverterDbContext.GetDb();
        // Deletes every stored row of the chosen direction, not only those that pass the filter.
        if (KimenoSzamlaFeldolgozas)
            db.CaldarelAdatok.RemoveRange(Ceg.CaldarelAdatok.ToList());
        else
            db.BejovoSzamlaCaldarelAdatok.RemoveRange(Ceg.BejovoSzamlak.ToList());
        db.SaveChanges();
        FeldolgozandoCaldarelAdatok.Clear();
        FrissitLetoltottCaldarelAdatok();
    }

    public void ModositAllapot(List<ICaldarelAdat> caldarelAdatok, CaldarelAdatAllapot allapot)
    {
        caldarelAdatok.ForEach(a => a.Allapot = allapot);
        KonverterDbContext.GetDb().SaveChanges();
        FrissitLetoltottCaldarelAdatok();
    }

    public void MentCsvFormatumban(List<ICaldarelAdat> caldarelAdatok, string utvonal)
    {
        // The header is terminated with CRLF, and the rows end with Environment.NewLine. A missing
        // delivery date leaves an empty field.
        var sb = new StringBuilder("Sorszám;Adószám;Partnernév;Teljesítés;Kibocsátás;Bruttó végösszeg;Devizanem;Állapot\r\n");
        foreach (var a in caldarelAdatok)
        {
            sb.AppendLine(string.Join(";", a.SzamlaSorszam, a.PartnerAdoszam, a.Partnernev, a.TeljesitesDatuma?.ToString("yyyy.MM.dd"),
                a.KibocsatasDatuma.ToString("yyyy.MM.dd"), a.BruttoVegosszeg, a.Devizanem, a.Allapot));
        }
        // Written with Encoding.Default, replacing any existing file at the path.
        File.WriteAllText(utvonal, sb.ToString(), Encoding.Default);
    }

    /// <summary>
    /// Writes each invoice's stored XML into the folder, named after the invoice number.
    /// </summary>
    public void MentXmlFormatumban(List<ICaldarelAdat> caldarelAdatok, string utvonal)
    {
        foreach (var a in caldarelAdatok)
        {
            byte[] xml = a is KSzOsaAdat k ? k.Xml : ((BSzOdaAdat)a).Xml;
            // Characters invalid in file names are dropped, so "A/12" becomes "A12.xml".
            string nev = string.Concat(a.SzamlaSorszam.Split(Path.GetInvalidFileNameChars()));
            File.WriteAllBytes(Path.Combine(utvonal, nev + ".xml"), xml);
        }
    }

    /// <summary>
    /// The processing list holds the rows in Feldolgozatlan state.
    /// </summary>
    public void UjratoltFeldolgozatlanAllaputCaldarelAdatok()
    {
        FeldolgozandoCaldarelAdatok.Clear();
        // Rebuilds from all rows, ignoring SzuresiFeltetel.
        foreach (var adat in OsszesAdat.Where(a => a.Allapot == CaldarelAdatAllapot.Feldolgozatlan))
            FeldolgozandoCaldarelAdatok.Add(adat);
    }
}
