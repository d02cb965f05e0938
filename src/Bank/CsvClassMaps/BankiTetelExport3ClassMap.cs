using CsvHelper.Configuration;
using Konverter.Bank.Models;

namespace Konverter.Bank.CsvClassMaps
{
	public class BankiTetelExport3ClassMap : ClassMap<BankiTetelExport3>
	{
		public BankiTetelExport3ClassMap()
		{
			// The Export2 columns, then one payment per row.
			var i = 0;
			Map(b => b.FeladasbolKihagyva, true).Index(i++).Name("Feladásból kihagyva");
			Map(b => b.Datum, true).Index(i++).Name("Dátum");
			Map(b => b.PartnerNev, true).Index(i++).Name("Partner neve");
			Map(b => b.Kozlemeny, true).Index(i++).Name("Közlemény");
			Map(b => b.Osszeg, true).Index(i++).Name("Összeg");
			Map(b => b.Szoveg, true).Index(i++).Name("Szöveg");
			Map(b => b.PartnerTipus, true).Index(i++).Name("V/S");
			Map(b => b.Partnerkod, true).Index(i++).Name("Partner");
			Map(b => b.Bankszamlaszam, true).Index(i++).Name("Bankszámlaszám");
			Map(b => b.Ellenszamla1, true).Index(i++).Name("Ellenszámla 1");
			Map(b => b.Gyujto1, true).Index(i++).Name("Gyűjtő 1");
			Map(b => b.Osszeg1, true).Index(i++).Name("Összeg 1");
			Map(b => b.Ellenszamla2, true).Index(i++).Name("Ellenszámla 2");
			Map(b => b.Gyujto2, true).Index(i++).Name("Gyűjtő 2");
			Map(b => b.Osszeg2, true).Index(i++).Name("Összeg 2");
			Map(b => b.Ellenszamla3, true).Index(i++).Name("Ellenszámla 3");
			Map(b => b.Gyujto3, true).Index(i++).Name("Gyűjtő 3");
			Map(b => b.Osszeg3, true).Index(i++).Name("Összeg 3");
			Map(b => b.Ellenszamla4, true).Index(i++).Name("Ellenszámla 4");
			Map(b => b.Gyujto4, true).Index(i++).Name("Gyűjtő 4");
			Map(b => b.Osszeg4, true).Index(i++).Name("Összeg 4");
			Map(b => b.Ellenszamla5, true).Index(i++).Name("Ellenszámla 5");
			Map(b => b.Gyujto5, true).Index(i++).Name("Gyűjtő 5");
			Map(b => b.Osszeg5, true).Index(i++).Name("Összeg 5");
			Map(b => b.VevoiPenzugyiTeljesitesekOsszege, true).Index(i++).Name("Vevői pénzügyi teljesítések összege");
			Map(b => b.SzallitoiPenzugyiTeljesitesekOsszege, true).Index(i++).Name("Szállítói pénzügyi teljesítések összege");
			Map(b => b.PtSorszam1, true).Index(i++).Name("PT tétel sorszáma");
			Map(b => b.PtSorszam2, true).Index(i++).Name("PT analitika sorszáma");
			Map(b => b.PtBizonylatszam, true).Index(i++).Name("PT bizonylatszám");
			Map(b => b.PtParnterNeve, true).Index(i++).Name("PT partner neve");
			Map(b => b.PtOsszeg, true).Index(i++).Name("PT összeg");
			Map(b => b.PtTipus, true).Index(i++).Name("PT V/S");
			Map(b => b.PtPartnerkod, true).Index(i++).Name("PT partner");
		}
	}
}
