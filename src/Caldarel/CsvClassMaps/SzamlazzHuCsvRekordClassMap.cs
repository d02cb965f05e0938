/*
 * Tells CsvHelper how the columns of an invoice export row map onto SzamlazzHuCsvRekord
 * properties. Each property gets both a zero-based column position and a header text. The
 * positions come from one counter that goes up by one per mapping, so the order of the Map calls
 * is the column order. The mappings run in groups (invoice header, buyer, payment, ledger, item
 * line and other data), giving 49 columns at positions 0 to 48.
 */
using System;
using ExcelDataReader;
using System.Linq;
using CsvHelper.Configuration;
using Konverter.Caldarel.Models;
using Konverter.Core.Helpers;

namespace Konverter.Caldarel.CsvClassMaps
{
    /// <summary>
    /// All mapping work happens in the constructor, and the class keeps no other state.
    /// </summary>
    public class SzamlazzHuCsvRekordClassMap : ClassMap<SzamlazzHuCsvRekord>
    {
        public SzamlazzHuCsvRekordClassMap()
        {
            // Post-increment hands out the current value and then advances it. The first mapping
            // therefore gets position 0 and the last, the group tax number, gets 48. Inserting,
            // removing or reordering any Map line shifts the position of every mapping below it,
            // so the code order must follow the file's column order.
            var columnIndex = 0;

            // Fejléc
            Map(sz => sz.Szamlaszam).Index(columnIndex++).Name("Számlaszám");
            Map(sz => sz.SzamlaTipus).Index(columnIndex++).Name("Számla típus");
            // The header group takes positions 0 to 11, and the buyer group that follows starts at
            // 12.
            Map(sz => sz.HivatkozasiSzamlaszam).Index(columnIndex++).Name("Hivatkozási számlaszám");
            Map(sz => sz.SzamlaKelte).Index(columnIndex++).Name("Számla kelte");
            Map(sz => sz.TeljIdopontja).Index(columnIndex++).Name("Telj. időpontja");
            Map(sz => sz.FizHatarido).Index(columnIndex++).Name("Fiz. határidő");
            Map(sz => sz.FizetesModja).Index(columnIndex++).Name("Fizetés módja");
            Map(sz => sz.Rendelesszam).Index(columnIndex++).Name("Rendelésszám");
            Map(sz => sz.Nyelv).Index(columnIndex++).Name("Nyelv");
            Map(sz => sz.Devizanem).Index(columnIndex++).Name("Devizanem");
            Map(sz => sz.ArfolyamBank).Index(columnIndex++).Name("Árfolyam bank");
            Map(sz => sz.Arfolyam).Index(columnIndex++).Name("Árfolyam");

            // Vevő
            Map(sz => sz.VevoNeve).Index(columnIndex++).Name("Vevő neve");
            Map(sz => sz.VevoAzonosito).Index(columnIndex++).Name("Vevő azonosító");
            // This header text ends with a period, unlike the other buyer columns, and is mapped
            // exactly as written.
            Map(sz => sz.VevoOrszaga).Index(columnIndex++).Name("Vevő országa.");
            Map(sz => sz.VevoIrsz).Index(columnIndex++).Name("Vevő irsz.");
            Map(sz => sz.VevoVaros).Index(columnIndex++).Name("Vevő város");
            Map(sz => sz.VevoUtca).Index(columnIndex++).Name("Vevő utca");
            Map(sz => sz.VevoAdoszam).Index(columnIndex++).Name("Vevő adószám");
            Map(sz => sz.VevoAdoszamEU).Index(columnIndex++).Name("Vevő adószám EU");

            // Kifizetés
            Map(sz => sz.NettoOsszesen).Index(columnIndex++).Name("Nettó összesen");
            // The payment totals take positions 20 to 24.
            Map(sz => sz.AfaOsszesen).Index(columnIndex++).Name("Áfa összesen");
            Map(sz => sz.BruttoOsszesen).Index(columnIndex++).Name("Bruttó összesen");
            Map(sz => sz.KifizetettOsszeg).Index(columnIndex++).Name("Kifizetett összeg");
            Map(sz => sz.KifizetesDatuma).Index(columnIndex++).Name("Kifizetés dátuma");

            // Főkönyv
            Map(sz => sz.FokonyvVevo).Index(columnIndex++).Name("Főkönyv vevő");
            // The ledger group takes positions 25 to 28.
            Map(sz => sz.FokonyvVevoAzonosito).Index(columnIndex++).Name("Főkönyv vevő azonosító");
            Map(sz => sz.FokonyviDatum).Index(columnIndex++).Name("Főkönyvi dátum");
            Map(sz => sz.Futarceg).Index(columnIndex++).Name("Futárcég");

            // Termék/Szolgáltatás
            Map(sz => sz.TermekSzolgaltatas).Index(columnIndex++).Name("Termék, szolgáltatás");
            // The item-line group is the largest block, spanning positions 29 to 43.
            Map(sz => sz.TermekSzolgaltatasAzonosito).Index(columnIndex++).Name("Termék, szolgáltatás azonosító");
            Map(sz => sz.Mennyiseg).Index(columnIndex++).Name("Mennyiség");
            Map(sz => sz.MennyisegiEgyseg).Index(columnIndex++).Name("Mennyiségi egység");
            Map(sz => sz.NettoEgysegar).Index(columnIndex++).Name("Nettó egységár");
            Map(sz => sz.Afakulcs).Index(columnIndex++).Name("Áfakulcs");
            Map(sz => sz.TetelNettoErtek).Index(columnIndex++).Name("Tétel nettó érték");
            Map(sz => sz.TetelAfaErtek).Index(columnIndex++).Name("Tétel áfa érték");
            Map(sz => sz.TetelBruttoErtek).Index(columnIndex++).Name("Tétel bruttó érték");
            Map(sz => sz.TetelArbevetelFokonyv).Index(columnIndex++).Name("Tétel árbevétel főkönyv");
            Map(sz => sz.TetelArbevetelAfa).Index(columnIndex++).Name("Tétel árbevétel áfa");
            Map(sz => sz.TetelGazdasagiEsemeny).Index(columnIndex++).Name("Tétel gazdasági esemény");
            Map(sz => sz.TetelAfaGazdasagiEsemeny).Index(columnIndex++).Name("Tétel áfa gazdasági esemény");
            Map(sz => sz.TetelMegjegyzes).Index(columnIndex++).Name("Tétel megjegyzés");
            Map(sz => sz.TetelArresAfaalap).Index(columnIndex++).Name("Tétel árrés áfaalap");

            //Egyéb
            Map(sz => sz.FolyamatosTeljesites).Index(columnIndex++).Name("Folyamatos teljesítés");
            // The remaining columns take positions 44 to 48 and close the row.
            Map(sz => sz.ElszamolasiIdoszakKezdete).Index(columnIndex++).Name("Elszámolási időszak kezdete");
            Map(sz => sz.ElszamolasiIdoszakVege).Index(columnIndex++).Name("Elszámolási időszak vége");
            Map(sz => sz.AfaTipus).Index(columnIndex++).Name("Áfa típusa");
            Map(sz => sz.VevoCsopAdoszam).Index(columnIndex++).Name("Vevő csop. adószám");
        }
    }
}
