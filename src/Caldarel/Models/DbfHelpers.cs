/*
 * Each reader loads one analytics DBF through Segedprogramok and maps its szamla column to model
 * objects, one per table row, each holding the trimmed serial.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Konverter.Core;
using Konverter.Data;

namespace Konverter.Caldarel.Models;

/// <summary>
/// Reads the analytics serials of the books. They are stored right-aligned, so they are trimmed
/// to compare with plain numbers.
/// </summary>
public static class DbfHelpers
{
    public static List<Kisz> KiszDbfBeolvasasa(string utvonal, CalsaVelAzonosito program) =>
        Sorszamok(Segedprogramok.BeolvasKiszDbf(utvonal, program)).Select(s => new Kisz { Szamla = s }).ToList();

    public static List<Kulkisz> KulkiszDbfBeolvasasa(string utvonal, CalsaVelAzonosito program) =>
        Sorszamok(Segedprogramok.BeolvasKulkiszDbf(utvonal, program)).Select(s => new Kulkisz { Szamla = s }).ToList();

    public static List<Besz> BeszDbfBeolvasasa(string utvonal, CalsaVelAzonosito program) =>
        Sorszamok(Segedprogramok.BeolvasBeszDbf(utvonal, program)).Select(s => new Besz { Szamla = s }).ToList();

    public static List<Kulbesz> KulbeszDbfBeolvasasa(string utvonal, CalsaVelAzonosito program) =>
        Sorszamok(Segedprogramok.BeolvasKulbeszDbf(utvonal, program)).Select(s => new Kulbesz { Szamla = s }).ToList();

    private static IEnumerable<string> Sorszamok(DataTable tabla) =>
        tabla.AsEnumerable().Select(r => (r["szamla"] as string ?? string.Empty).Trim());
}
