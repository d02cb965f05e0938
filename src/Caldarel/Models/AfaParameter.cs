/*
 * Holds three string values, AfaIrany, AfaKulcs and AfaGyujto, with no checks.
 */
namespace Konverter.Caldarel.Models;

public class AfaParameter
{
    public string AfaIrany { get; set; }
    
    public string AfaKulcs { get; set; }
    
    public string AfaGyujto { get; set; }
}
