/*
 * Maps BSzOdaAdat to table BSzOsaAdat. It renames several properties (SzamlaSorszam to Sorszam,
 * MuveletTipus to Muvelet, CaldarelSzamlaTipus to Tipus, FizetiMod to FizetesMod) and ties each
 * row to a required Ceg.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using Konverter.Data.Entities;

namespace Konverter.Data.EntityConfigurations
{
	public class BSzOsaAdatConfiguration : EntityTypeConfiguration<BSzOdaAdat>
    {
        public BSzOsaAdatConfiguration()
        {
            ToTable("BSzOsaAdat").HasKey(bszoa => bszoa.Id);
            // Unique together: a company may hold a given invoice number from a given partner tax
            // number once, while the same number from another partner or another company is
            // allowed.
            HasIndex(bszoa => new { bszoa.SzamlaSorszam, bszoa.PartnerAdoszam, bszoa.CegId }).IsUnique();
            Property(bszoa => bszoa.Id).HasColumnName("Id");
            Property(bszoa => bszoa.SzamlaSorszam).HasColumnName("Sorszam").HasMaxLength(50);
            // 11 characters, the same cap as Ceg.Adoszam.
            Property(bszoa => bszoa.PartnerAdoszam).HasColumnName("PartnerAdoszam").HasMaxLength(11);
            Property(bszoa => bszoa.Partnernev).HasColumnName("PartnerNev").HasMaxLength(512);
            Property(bszoa => bszoa.TeljesitesDatuma).HasColumnName("TeljesitesDatuma");
            Property(bszoa => bszoa.KibocsatasDatuma).HasColumnName("KibocsatasDatuma");
            Property(bszoa => bszoa.BruttoVegosszeg).HasColumnName("BruttoVegosszeg");
            Property(bszoa => bszoa.Devizanem).HasColumnName("Devizanem").HasMaxLength(3);
            // The Xml bytes go to a column of provider type blob with no length cap.
            Property(bszoa => bszoa.Xml).HasColumnName("Xml").HasColumnType("blob").IsMaxLength();
            Property(bszoa => bszoa.XmlVerzio).HasColumnName("XmlVerzio");
            Property(bszoa => bszoa.Allapot).HasColumnName("Allapot");
            Property(bszoa => bszoa.MuveletTipus).HasColumnName("Muvelet");
            Property(bszoa => bszoa.CaldarelSzamlaTipus).HasColumnName("Tipus");
            Property(bszoa => bszoa.FizetiMod).HasColumnName("FizetesMod");
            Property(bszoa => bszoa.TranzakcioAzonosito).HasColumnName("TranzakcioAzonosito").HasMaxLength(30);
            Property(bszoa => bszoa.CegId).HasColumnName("CegId");

            // CegId must hold an existing Ceg.Id, and Ceg.BejovoSzamlak is the inverse collection.
            HasRequired(bszoa => bszoa.Ceg).WithMany(c => c.BejovoSzamlak).HasForeignKey(bszoa => bszoa.CegId);
        }
    }
}
