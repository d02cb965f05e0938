/*
 * Maps OpgAdat rows to the OpgAdat table, each identified by ApSzam, ZarasSorszam and company.
 * Every mapped column is required, and column names repeat the property names, so the calls add
 * only required flags and length limits. The amount columns form groups sharing the suffixes 05,
 * 18, 27, Ajt and Tam. The company link is set to cascade on delete.
 */
using Konverter.Data.Entities;
using System.Data.Entity.ModelConfiguration;

namespace Konverter.Data.EntityConfigurations
{
    public class OpgAdatConfiguration : EntityTypeConfiguration<OpgAdat>
    {
        public OpgAdatConfiguration()
        {
            ToTable("OpgAdat");
            // Id is the key; neither Id nor CegId has a Property call below, so conventions give
            // them their column names.
            HasKey(o => o.Id);

            // One row per ApSzam and ZarasSorszam within a company; the same pair under another
            // CegId is allowed.
            HasIndex(oa => new { oa.ApSzam, oa.ZarasSorszam, oa.CegId }).IsUnique();

            // ApSzam has the same 9-character limit as in PenztargepTorzs, so a value stored in
            // one table fits the other.
            Property(oa => oa.ApSzam).HasColumnName("ApSzam").IsRequired().HasMaxLength(9);
            Property(oa => oa.ZarasSorszam).HasColumnName("ZarasSorszam").IsRequired().HasMaxLength(4);
            Property(oa => oa.Idopont).HasColumnName("Idopont").IsRequired();
            Property(oa => oa.NapiForgalom).HasColumnName("NapiForgalom").IsRequired();
            // Arbevetel, Visszaru, Gongyoleg and Sztorno each have one column per suffix 05, 18,
            // 27, Ajt and Tam. PenztargepTorzs pairs the 05 column with Arbevetel5Fokszam, written
            // without the leading zero.
            Property(oa => oa.Arbevetel05).HasColumnName("Arbevetel05").IsRequired();
            Property(oa => oa.Arbevetel18).HasColumnName("Arbevetel18").IsRequired();
            Property(oa => oa.Arbevetel27).HasColumnName("Arbevetel27").IsRequired();
            Property(oa => oa.ArbevetelAjt).HasColumnName("ArbevetelAjt").IsRequired();
            Property(oa => oa.ArbevetelTam).HasColumnName("ArbevetelTam").IsRequired();
            // Keszpenz through Egyeb, and Valuta below, are all marked required, so a row cannot
            // be saved with any of them null.
            Property(oa => oa.Keszpenz).HasColumnName("Keszpenz").IsRequired();
            Property(oa => oa.Bankkartya).HasColumnName("Bankkartya").IsRequired();
            Property(oa => oa.Ajandekutalvany).HasColumnName("Ajandekutalvany").IsRequired();
            Property(oa => oa.SzepKartya).HasColumnName("SzepKartya").IsRequired();
            Property(oa => oa.Husegkartya).HasColumnName("Husegkartya").IsRequired();
            Property(oa => oa.Smartcard).HasColumnName("Smartcard").IsRequired();
            Property(oa => oa.Gongyolegjegy).HasColumnName("Gongyolegjegy").IsRequired();
            Property(oa => oa.Kupon).HasColumnName("Kupon").IsRequired();
            Property(oa => oa.Egyeb).HasColumnName("Egyeb").IsRequired();
            Property(oa => oa.Feladva).HasColumnName("Feladva").IsRequired();
            Property(oa => oa.Valuta).HasColumnName("Valuta").IsRequired();
            // PenztargepTorzs has no separate accounts for these three groups. For example,
            // Visszaru05, Gongyoleg05 and Sztorno05 all line up with its single
            // VisszaruGongyolegSztorno05Fokszam column.
            Property(oa => oa.Visszaru05).HasColumnName("Visszaru05").IsRequired();
            Property(oa => oa.Visszaru18).HasColumnName("Visszaru18").IsRequired();
            Property(oa => oa.Visszaru27).HasColumnName("Visszaru27").IsRequired();
            Property(oa => oa.VisszaruAjt).HasColumnName("VisszaruAjt").IsRequired();
            Property(oa => oa.VisszaruTam).HasColumnName("VisszaruTam").IsRequired();
            Property(oa => oa.Gongyoleg05).HasColumnName("Gongyoleg05").IsRequired();
            Property(oa => oa.Gongyoleg18).HasColumnName("Gongyoleg18").IsRequired();
            Property(oa => oa.Gongyoleg27).HasColumnName("Gongyoleg27").IsRequired();
            Property(oa => oa.GongyolegAjt).HasColumnName("GongyolegAjt").IsRequired();
            Property(oa => oa.GongyolegTam).HasColumnName("GongyolegTam").IsRequired();
            Property(oa => oa.Sztorno05).HasColumnName("Sztorno05").IsRequired();
            Property(oa => oa.Sztorno18).HasColumnName("Sztorno18").IsRequired();
            Property(oa => oa.Sztorno27).HasColumnName("Sztorno27").IsRequired();
            Property(oa => oa.SztornoAjt).HasColumnName("SztornoAjt").IsRequired();
            Property(oa => oa.SztornoTam).HasColumnName("SztornoTam").IsRequired();

            // Deleting a company is configured to delete its OpgAdat rows along with it.
            HasRequired(oa => oa.Ceg)
                .WithMany(c => c.OpgAdatok)
                .HasForeignKey(oa => oa.CegId)
                .WillCascadeOnDelete(true);
        }
    }
}
