/*
 * Maps the DbVerzio entity onto a table of the same name, with all three columns required;
 * KonverterDbContext adds this configuration in OnModelCreating.
 */
using Konverter.Data.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Konverter.Data.EntityConfigurations
{
    public class DbVerzioConfiguration : EntityTypeConfiguration<DbVerzio>
    {
        public DbVerzioConfiguration()
        {

            ToTable("DbVerzio");
            // Verzio is the primary key, so each version value can occur only once.
            HasKey(dv => dv.Verzio);

            Property(dv => dv.Verzio).HasColumnName("Verzio").IsRequired();
            Property(dv => dv.Ev).HasColumnName("Ev").IsRequired();
            Property(dv => dv.ProgramMegnevezes).HasColumnName("ProgramMegnevezes").HasMaxLength(9).IsRequired();                        
        }
    }
}
