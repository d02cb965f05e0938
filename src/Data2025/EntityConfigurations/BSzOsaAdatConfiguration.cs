/*
 * Maps the BSzOdaAdat entity (incoming invoice data) to the BSzOsaAdat table. It sets column names
 * and length limits, stores the invoice XML as a blob, and makes each row belong to one Ceg
 * through CegId. Several properties map to columns whose names differ from the property names.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using Konverter.Data2025.Entities;

namespace Konverter.Data2025.EntityConfigurations
{
	public class BSzOsaAdatConfiguration : EntityTypeConfiguration<BSzOdaAdat>
    {
        public BSzOsaAdatConfiguration()
        {
            ToTable("BSzOsaAdat").HasKey(bszoa => bszoa.Id);
            // A company cannot hold two rows with the same invoice number and partner tax number.
            // Inserting such a duplicate is rejected by the database's unique index.
            HasIndex(bszoa => new { bszoa.SzamlaSorszam, bszoa.PartnerAdoszam, bszoa.CegId }).IsUnique();
            Property(bszoa => bszoa.Id).HasColumnName("Id");
            Property(bszoa => bszoa.SzamlaSorszam).HasColumnName("Sorszam").HasMaxLength(50);
            // Eleven characters fit a tax number written with hyphens, such as 12345678-1-12.
            Property(bszoa => bszoa.PartnerAdoszam).HasColumnName("PartnerAdoszam").HasMaxLength(11);
            Property(bszoa => bszoa.Partnernev).HasColumnName("PartnerNev").HasMaxLength(512);
            Property(bszoa => bszoa.TeljesitesDatuma).HasColumnName("TeljesitesDatuma");
            Property(bszoa => bszoa.KibocsatasDatuma).HasColumnName("KibocsatasDatuma");
            Property(bszoa => bszoa.BruttoVegosszeg).HasColumnName("BruttoVegosszeg");
            Property(bszoa => bszoa.Devizanem).HasColumnName("Devizanem").HasMaxLength(3);
            // The invoice XML is stored as bytes in a blob column with no length limit.
            Property(bszoa => bszoa.Xml).HasColumnName("Xml").HasColumnType("blob").IsMaxLength();
            Property(bszoa => bszoa.XmlVerzio).HasColumnName("XmlVerzio");
            Property(bszoa => bszoa.Allapot).HasColumnName("Allapot");
            Property(bszoa => bszoa.MuveletTipus).HasColumnName("Muvelet");
            // The property names differ from their column names, so queries written in raw SQL
            // must use Muvelet, Tipus and FizetesMod.
            Property(bszoa => bszoa.CaldarelSzamlaTipus).HasColumnName("Tipus");
            Property(bszoa => bszoa.FizetiMod).HasColumnName("FizetesMod");
            Property(bszoa => bszoa.TranzakcioAzonosito).HasColumnName("TranzakcioAzonosito").HasMaxLength(30);
            Property(bszoa => bszoa.CegId).HasColumnName("CegId");

            // The relationship is required, so every row needs an existing Ceg. The Ceg side
            // exposes these rows through its BejovoSzamlak collection.
            HasRequired(bszoa => bszoa.Ceg).WithMany(c => c.BejovoSzamlak).HasForeignKey(bszoa => bszoa.CegId);
        }
    }
}
