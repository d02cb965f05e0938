/*
 * Maps PenztargepTorzs to its table, one row per ApSzam and company. Nearly every column is a
 * required account field of at most 8 characters; Gyujto and Hely are the only optional ones. The
 * account fields line up with the amount and payment columns of OpgAdat. Deleting a company is
 * configured to delete its rows.
 */
using Konverter.Data.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Konverter.Data.EntityConfigurations
{
    public class PenztargepTorzsConfiguration : EntityTypeConfiguration<PenztargepTorzs>
    {
        public PenztargepTorzsConfiguration()
        {
            ToTable("PenztargepTorzs");
            HasKey(pt => pt.Id);

            // A second row with the same ApSzam and CegId conflicts, while the same ApSzam under
            // another company is allowed.
            HasIndex(pt => new { pt.ApSzam, pt.CegId }).IsUnique();

            Property(pt => pt.ApSzam).HasColumnName("ApSzam").IsRequired().HasMaxLength(9);
            // Naplo holds at most one character.
            Property(pt => pt.Naplo).HasColumnName("Naplo").IsRequired().HasMaxLength(1);
            Property(pt => pt.PenztarFokszam).HasColumnName("PenztarFokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.BankkartyaFokszam).HasColumnName("BankkartyaFokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.UtalvanyFokszam).HasColumnName("UtalvanyFokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.EgyebFokszam).HasColumnName("EgyebFokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.KerekitesVesztesegFokszam).HasColumnName("KerekitesVesztesegFokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.KerekitesNyeresegFokszam).HasColumnName("KerekitesNyeresegFokszam").IsRequired().HasMaxLength(8);
            // Rates 5, 18 and 27 each get an Arbevetel column and an Afa column. Ajt, Tam and
            // Napilap get only an Arbevetel column.
            Property(pt => pt.Arbevetel5Fokszam).HasColumnName("Arbevetel5Fokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.Afa5Fokszam).HasColumnName("Afa5Fokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.Arbevetel18Fokszam).HasColumnName("Arbevetel18Fokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.Afa18Fokszam).HasColumnName("Afa18Fokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.Arbevetel27Fokszam).HasColumnName("Arbevetel27Fokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.Afak27Fokszam).HasColumnName("Afak27Fokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.ArbevetelAjtFokszam).HasColumnName("ArbevetelAjtFokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.ArbevetelTamFokszam).HasColumnName("ArbevetelTamFokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.ArbevetelNapilapFokszam).HasColumnName("ArbevetelNapilapFokszam").IsRequired().HasMaxLength(8);
            // Gyujto, unlike its neighbours, has no IsRequired, so it may be null; it keeps the
            // 8-character limit.
            Property(pt => pt.Gyujto).HasColumnName("Gyujto").HasMaxLength(8);
            // Most payment columns of OpgAdat have a matching account here, e.g. SzepKartya with
            // SzepKartyaFokszam and Kupon with KuponFokszam.
            Property(pt => pt.SzepKartyaFokszam).HasColumnName("SzepKartyaFokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.AjandekutalvanyFokszam).HasColumnName("AjandekutalvanyFokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.HusegkartyaFokszam).HasColumnName("HusegkartyaFokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.SmartcardFokszam).HasColumnName("SmartcardFokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.GongyolegjegyFokszam).HasColumnName("GongyolegjegyFokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.KuponFokszam).HasColumnName("KuponFokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.ValutaFokszam).HasColumnName("ValutaFokszam").IsRequired().HasMaxLength(8);
            // Hely is optional and allows up to 50 characters, longer than the account fields.
            Property(pt => pt.Hely).HasColumnName("Hely").HasMaxLength(50);
            // One account per suffix serves the Visszaru, Gongyoleg and Sztorno amounts of OpgAdat
            // together. For example, Visszaru05, Gongyoleg05 and Sztorno05 all pair with this 05
            // column.
            Property(pt => pt.VisszaruGongyolegSztorno05Fokszam).HasColumnName("VisszaruGongyolegSztorno05Fokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.VisszaruGongyolegSztorno18Fokszam).HasColumnName("VisszaruGongyolegSztorno18Fokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.VisszaruGongyolegSztorno27Fokszam).HasColumnName("VisszaruGongyolegSztorno27Fokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.VisszaruGongyolegSztornoAjtFokszam).HasColumnName("VisszaruGongyolegSztornoAjtFokszam").IsRequired().HasMaxLength(8);
            Property(pt => pt.VisszaruGongyolegSztornoTamFokszam).HasColumnName("VisszaruGongyolegSztornoTamFokszam").IsRequired().HasMaxLength(8);
            
            // Same cascade rule as OpgAdat: removing a company removes its PenztargepTorzs rows.
            HasRequired(pt => pt.Ceg)
                .WithMany(c => c.PenztargepTorzsek)
                .HasForeignKey(pt => pt.CegId)
                .WillCascadeOnDelete(true);
        }
    }
}
