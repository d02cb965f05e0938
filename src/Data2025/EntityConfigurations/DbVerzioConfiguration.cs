/*
 * Entity Framework 6 fluent mapping of DbVerzio to the DbVerzio table, keyed by Verzio, with all
 * three mapped columns required.
 */
using Konverter.Data2025.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Konverter.Data2025.EntityConfigurations
{
    public class DbVerzioConfiguration : EntityTypeConfiguration<DbVerzio>
    {
        public DbVerzioConfiguration()
        {

            ToTable("DbVerzio");
            HasKey(dv => dv.Verzio);

            Property(dv => dv.Verzio).HasColumnName("Verzio").IsRequired();
            Property(dv => dv.Ev).HasColumnName("Ev").IsRequired();
            // ProgramMegnevezes is capped at 9 characters, so a longer value fails validation on
            // save.
            Property(dv => dv.ProgramMegnevezes).HasColumnName("ProgramMegnevezes").HasMaxLength(9).IsRequired();                        
        }
    }
}
