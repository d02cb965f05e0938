/*
 * Entity Framework 6 fluent mapping of KSzOsaAdat to the KSzOsaAdat table, each row tied to a
 * required Ceg through CegId. Most columns keep their property names. SzamlaSorszam, MuveletTipus
 * and CaldarelSzamlaTipus are stored as Sorszam, Muvelet and Tipus instead, so queries written
 * against the table must use those column names.
 */
using Konverter.Data2025.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Konverter.Data2025.EntityConfigurations
{
    public class KSzOsaAdatConfiguration : EntityTypeConfiguration<KSzOsaAdat>
    {
        public KSzOsaAdatConfiguration()
        {
            ToTable("KSzOsaAdat");
            HasKey(kszoa => kszoa.Id);

            // This unique composite index lets a given SzamlaSorszam appear once per CegId. Two
            // Ceg rows may share a number, but saving a repeated number for one Ceg fails with a
            // database error.
            HasIndex(kszoa => new { kszoa.SzamlaSorszam, kszoa.CegId }).IsUnique();

            Property(kszoa => kszoa.Id).HasColumnName("Id");
            Property(kszoa => kszoa.SzamlaSorszam).HasColumnName("Sorszam").HasMaxLength(50);
            Property(kszoa => kszoa.PartnerAdoszam).HasColumnName("PartnerAdoszam").HasMaxLength(11);
            Property(kszoa => kszoa.Partnernev).HasColumnName("PartnerNev").HasMaxLength(512);
            Property(kszoa => kszoa.TeljesitesDatuma).HasColumnName("TeljesitesDatuma");
            Property(kszoa => kszoa.KibocsatasDatuma).HasColumnName("KibocsatasDatuma");
            Property(kszoa => kszoa.BruttoVegosszeg).HasColumnName("BruttoVegosszeg");
            Property(kszoa => kszoa.Devizanem).HasColumnName("Devizanem").HasMaxLength(3);
            // The XML is stored as a blob column with no length limit.
            Property(kszoa => kszoa.Xml).HasColumnName("Xml").HasColumnType("blob").IsMaxLength();
            Property(kszoa => kszoa.XmlVerzio).HasColumnName("XmlVerzio");
            Property(kszoa => kszoa.Allapot).HasColumnName("Allapot");
            Property(kszoa => kszoa.MuveletTipus).HasColumnName("Muvelet");
            Property(kszoa => kszoa.CaldarelSzamlaTipus).HasColumnName("Tipus");
            Property(kszoa => kszoa.FizetiMod).HasColumnName("FizetiMod");
            Property(kszoa => kszoa.TranzakcioAzonosito).HasColumnName("TranzakcioAzonosito").HasMaxLength(30);
            Property(kszoa => kszoa.CegId).HasColumnName("CegId");

            // This required link fills Ceg.CaldarelAdatok. Unlike the OpgAdat and PenztargepTorzs
            // mappings, it sets no cascade-delete option here, so the convention default applies.
            HasRequired(kszoa => kszoa.Ceg)
                .WithMany(c => c.CaldarelAdatok)
                .HasForeignKey(kszoa => kszoa.CegId);
        }
    }
}
