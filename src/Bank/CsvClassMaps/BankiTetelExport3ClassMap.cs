/*
 * Builds the CSV layout of the per-payment export by copying every column map of the Export2
 * layout and then appending the seven payment columns after them.
 */
using CsvHelper.Configuration;
using Konverter.Bank.Models;

namespace Konverter.Bank.CsvClassMaps
{
	public class BankiTetelExport3ClassMap : ClassMap<BankiTetelExport3>
	{
		public BankiTetelExport3ClassMap()
		{
			// The Export2 columns, then one payment per row.
			MemberMaps.AddRange(new BankiTetelExport2ClassMap().MemberMaps);
			// Indexing continues from the inherited count, so with n copied maps PtSorszam1 gets
			// index n and PtPartnerkod n+6.
			var i = MemberMaps.Count;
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
