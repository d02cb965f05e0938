/*
 * Checks BeallitasokModel.AdatokAtvetele, which carries companies over from a previous-year
 * database into the current one. A01, with a bank condition, a cash register record and two OPG
 * records, is stored in one file together with B01. A second, fresh file gets its own B01.
 * Importing from the first file must carry A01 over with its fields and children, report A01 as
 * done, and refuse B01 because that code already exists.
 */
using System;
using System.Linq;
using Konverter.Core.Models;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Tests.CoreUi;
using Xunit;

namespace Konverter.Tests.Data
{
    [Collection("Adatbazis")]
    public class AdatatvetelTests
    {
        [Fact]
        public void ElozoEviCegekAtveteleAMeglevoKodotKihagyja()
        {
            // Keeps the path of the first database; CegMentese then writes into it because
            // Letrehoz pointed the shared context there.
            string elozoEvi = TesztAdatbazis.Letrehoz();
            var ceg = CoreUiSegitok.CegMentese("A01", true);
            CoreUiSegitok.CegMentese("B01", false);
            ceg.AfaMentesTetelekAfaParamterekNelkulKonyvelese = true;
            ceg.BankiFeltetelek.Add(new BankiFeltetel { Value = "NAV", Action = MuveletTipus.Vege, TransactionType = TranzakcioTipus.Terheles });
            ceg.PenztargepTorzsek.Add(TesztAdatbazis.Kitolt(new PenztargepTorzs()));
            // Stores one record just before and one just after the year boundary; the end of the
            // test expects only the later one to arrive in the new database.
            foreach (var idopont in new[] { new DateTime(2025, 12, 31, 20, 0, 0), new DateTime(2026, 1, 2) })
                ceg.OpgAdatok.Add(new OpgAdat { ApSzam = "A12345678", ZarasSorszam = idopont.Day.ToString(), Idopont = idopont });
            KonverterDbContext.GetDb().SaveChanges();

            // Points the shared context at a second, empty file, while the first file stays on
            // disk for the import.
            TesztAdatbazis.Letrehoz();
            CoreUiSegitok.CegMentese("B01", false);
            var model = new BeallitasokModel();
            model.AdatokAtvetele(elozoEvi);

            Assert.Contains("A(z) A01 cég átvétele sikeresen megtörént.", model.AtveteliRiport);
            Assert.Contains("A(z) B01 kódú cég átvételel nem lehetséges", model.AtveteliRiport);
            var uj = KonverterDbContext.GetDb().Cegek.Find("A01");
            Assert.Equal(("A01 Kft.", CalsaVelAzonosito.Wujegyke, true, true), (uj.Nev, uj.Konyveloprogram, uj.KommunikacioNavRendszerrel, uj.AfaMentesTetelekAfaParamterekNelkulKonyvelese));
            Assert.Equal(("NAV", MuveletTipus.Vege, TranzakcioTipus.Terheles), uj.BankiFeltetelek.Select(f => (f.Value, f.Action, f.TransactionType)).Single());
            // Kitolt stored "1" in every string column, yet the imported cash register record is
            // expected to hold "911".
            Assert.Equal("911", uj.PenztargepTorzsek.Single().ArbevetelNapilapFokszam);
            Assert.Equal(new DateTime(2026, 1, 2), uj.OpgAdatok.Single().Idopont);
        }
    }
}
