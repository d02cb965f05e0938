/*
 * Maps BankiFeltetel to table BankiFeltetelek, giving each English-named property its Hungarian
 * column, and requires each rule to point to a Ceg.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using Konverter.Data.Entities;

namespace Konverter.Data.EntityConfigurations
{
	public class BankiFeltetelConfiguration : EntityTypeConfiguration<BankiFeltetel>
    {
        public BankiFeltetelConfiguration()
        {
            ToTable("BankiFeltetelek").HasKey(bf => bf.Id);
            Property(bf => bf.Id).HasColumnName("ID");
            Property(bf => bf.ColumnType).HasColumnName("OszlopMegnevezesTipus");
            Property(bf => bf.Action).HasColumnName("MuveletTipus");
			Property(bf => bf.TransactionType).HasColumnName("TranzakcioTipus");
            Property(bf => bf.Value).HasColumnName("Ertek").HasMaxLength(100);
            // 8 characters, the same cap as the Fokszam columns in CegConfiguration.
            Property(bf => bf.LedgerAccount).HasColumnName("FokonyviSzam").HasMaxLength(8);
            Property(bf => bf.ReplacementText).HasColumnName("HelyettesitoSzoveg").HasMaxLength(40);
            Property(bf => bf.CompanyId).HasColumnName("CegAzon");
            Property(bf => bf.Partnerkod).HasColumnName("Partnerkod").HasMaxLength(5);

            // Ceg.BankiFeltetelek is the inverse collection, so EF fills CompanyId for rules added
            // to a company's collection when it detects changes on save.
            HasRequired(bf => bf.Company).WithMany(c => c.BankiFeltetelek).HasForeignKey(bf => bf.CompanyId);
        }
    }
}
