/*
 * Tells CsvHelper how one CSV row fills an EAfaPenztargepFajlSor, giving each property both a
 * header name and a column index.
 */
using CsvHelper.Configuration;
using Konverter.Ptgadat.Models;

namespace Konverter.Ptgadat.CsvClassMaps;

public class EAfaPenztargepFajlSorClassMap
    : ClassMap<EAfaPenztargepFajlSor>
{
    public EAfaPenztargepFajlSorClassMap()
    {
        // The counter hands out indexes 0 through 9 in the order of the Map calls, so moving a
        // line changes which column position that property expects; each name must match the
        // file's header text.
        var i = 0;
        Map(x => x.ApSzam).Index(i++).Name("Ap szám");
        Map(x => x.KibocsatasDatuma).Index(i++).Name("Kibocsátás dátuma");
        Map(x => x.AGyujtoNettoFt).Index(i++).Name("A gyűjtő nettó (Ft)");
        Map(x => x.AGyujtoAfaFt).Index(i++).Name("A gyűjtő áfa (Ft)");
        Map(x => x.BGyujtoNettoFt).Index(i++).Name("B gyűjtő nettó (Ft)");
        Map(x => x.BGyujtoAfaFt).Index(i++).Name("B gyűjtő áfa (Ft)");
        Map(x => x.CGyujtoNettoFt).Index(i++).Name("C gyűjtő nettó (Ft)");
        Map(x => x.CGyujtoAfaFt).Index(i++).Name("C gyűjtő áfa (Ft)");
        Map(x => x.EGyujtoNettoFt).Index(i++).Name("E gyűjtő nettó (Ft)");
        Map(x => x.EGyujtoAfaFt).Index(i++).Name("E gyűjtő áfa (Ft)");
    }
}
