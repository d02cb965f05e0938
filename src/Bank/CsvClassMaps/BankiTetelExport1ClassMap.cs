/*
 * Maps BankiTetelExport1 properties to CSV columns with CsvHelper, fixing both the header text and
 * the zero-based position of each of the eleven columns, so reading and writing use the same
 * layout.
 */
using CsvHelper.Configuration;
using Konverter.Bank.Models;

namespace Konverter.Bank.CsvClassMaps
{
	public class BankiTetelExport1ClassMap : ClassMap<BankiTetelExport1>
	{
		public BankiTetelExport1ClassMap()
		{
			// The index increments after each Map call, so columns run from 0 to 10 in call order,
			// and moving a line shifts every later column.
			var i = 0;
			Map(bt => bt.FeladasbolKihagyva, true).Index(i++).Name("Feladásból kihagyva");
			Map(bt => bt.Datum, true).Index(i++).Name("Dátum");
			Map(bt => bt.PartnerNev, true).Index(i++).Name("Partner neve");
			Map(bt => bt.Kozlemeny, true).Index(i++).Name("Közlemény");
			Map(bt => bt.Osszeg, true).Index(i++).Name("Összeg");
			Map(bt => bt.Szoveg, true).Index(i++).Name("Szöveg");
			Map(bt => bt.PartnerTipus, true).Index(i++).Name("V/S");
			Map(bt => bt.Partnerkod, true).Index(i++).Name("Partner");
			Map(bt => bt.Ellenszamla1, true).Index(i++).Name("Ellenszámla");
			Map(bt => bt.Gyujto1, true).Index(i++).Name("Gyűjtő");
			Map(bt => bt.Bankszamlaszam, true).Index(i++).Name("Bankszámlaszám");
		}
	}
}
