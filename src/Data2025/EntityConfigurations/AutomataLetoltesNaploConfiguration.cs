/*
 * Maps the automatic download log entity to the AutomataLetoltesNaplo table, keyed on Id, with
 * every mapped column required.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using Konverter.Data2025.Entities;

namespace Konverter.Data2025.EntityConfigurations
{
	public class AutomataLetoltesNaploConfiguration : EntityTypeConfiguration<AutomataLetoltesNaplo>
	{
		public AutomataLetoltesNaploConfiguration()
		{
			ToTable("AutomataLetoltesNaplo").HasKey(aln => aln.Id);

			Property(aln => aln.Datum)
				.HasColumnName("Datum")
				.IsRequired();
			// The two text columns are length-limited: 70 characters for Cegnev and 500 for
			// Uzenet.
			Property(aln => aln.Cegnev)
				.HasColumnName("Cegnev")
				.HasMaxLength(70)
				.IsRequired();
			Property(aln => aln.Kategoria)
				.HasColumnName("Kategoria")
				.IsRequired();
			Property(aln => aln.Uzenet)
				.HasColumnName("Uzenet")
				.HasMaxLength(500)
				.IsRequired();
		}
	}
}
