/*
 * Maps AutomataLetoltesNaplo to its table of the same name, with Id as the key and every other
 * column required.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using Konverter.Data.Entities;

namespace Konverter.Data.EntityConfigurations
{
	public class AutomataLetoltesNaploConfiguration : EntityTypeConfiguration<AutomataLetoltesNaplo>
	{
		public AutomataLetoltesNaploConfiguration()
		{
			ToTable("AutomataLetoltesNaplo").HasKey(aln => aln.Id);

			Property(aln => aln.Datum)
				.HasColumnName("Datum")
				.IsRequired();
			// The company is kept as name text, not as a Ceg key, with the same 70-character cap
			// as Ceg.Nev.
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
