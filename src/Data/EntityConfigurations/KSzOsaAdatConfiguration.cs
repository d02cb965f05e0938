/*
 * Maps KSzOsaAdat to the KSzOsaAdat table for KonverterDbContext, which adds this configuration in
 * OnModelCreating. Three properties are stored under column names that differ from their own, and
 * every row must belong to a company through CegId.
 */
using Konverter.Data.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Konverter.Data.EntityConfigurations
{
    public class KSzOsaAdatConfiguration : EntityTypeConfiguration<KSzOsaAdat>
    {
        public KSzOsaAdatConfiguration()
        {
            ToTable("KSzOsaAdat");
            HasKey(kszoa => kszoa.Id);

            // The invoice number is unique per company, not across companies. Company A and
            // company B may both hold number SZ-001, but A may not hold it twice. EF itself does
            // not check this before saving.
            HasIndex(kszoa => new { kszoa.SzamlaSorszam, kszoa.CegId }).IsUnique();

            Property(kszoa => kszoa.Id).HasColumnName("Id");
            // The column is Sorszam, not SzamlaSorszam; MuveletTipus and CaldarelSzamlaTipus below
            // are likewise stored as Muvelet and Tipus.
            Property(kszoa => kszoa.SzamlaSorszam).HasColumnName("Sorszam").HasMaxLength(50);
            Property(kszoa => kszoa.PartnerAdoszam).HasColumnName("PartnerAdoszam").HasMaxLength(11);
            Property(kszoa => kszoa.Partnernev).HasColumnName("PartnerNev").HasMaxLength(512);
            Property(kszoa => kszoa.TeljesitesDatuma).HasColumnName("TeljesitesDatuma");
            Property(kszoa => kszoa.KibocsatasDatuma).HasColumnName("KibocsatasDatuma");
            Property(kszoa => kszoa.BruttoVegosszeg).HasColumnName("BruttoVegosszeg");
            Property(kszoa => kszoa.Devizanem).HasColumnName("Devizanem").HasMaxLength(3);
            // Stored with the provider's blob column type and no length limit.
            Property(kszoa => kszoa.Xml).HasColumnName("Xml").HasColumnType("blob").IsMaxLength();
            Property(kszoa => kszoa.XmlVerzio).HasColumnName("XmlVerzio");
            Property(kszoa => kszoa.Allapot).HasColumnName("Allapot");
            Property(kszoa => kszoa.MuveletTipus).HasColumnName("Muvelet");
            Property(kszoa => kszoa.CaldarelSzamlaTipus).HasColumnName("Tipus");
            Property(kszoa => kszoa.FizetiMod).HasColumnName("FizetiMod");
            Property(kszoa => kszoa.TranzakcioAzonosito).HasColumnName("TranzakcioAzonosito").HasMaxLength(30);
            Property(kszoa => kszoa.CegId).HasColumnName("CegId");

            // No cascade option is set here, unlike in OpgAdat and PenztargepTorzs, so EF's
            // convention decides what deleting a company does to these rows.
            HasRequired(kszoa => kszoa.Ceg)
                .WithMany(c => c.CaldarelAdatok)
                .HasForeignKey(kszoa => kszoa.CegId);
        }
    }
}
