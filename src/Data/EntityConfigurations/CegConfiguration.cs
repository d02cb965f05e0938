/*
 * Fluent EF6 mapping of Ceg to table Cegek. It sets the key, column names, string length caps and
 * a few required flags. Column names must match the existing table text exactly, and several
 * differ from their property names, so renaming a property leaves the table untouched only while
 * its HasColumnName stays the same. Enums are stored as their integer values, so the numbers
 * behind enum members are part of the stored data.
 */
using System.Data.Entity.ModelConfiguration;
using Konverter.Data.Entities;

namespace Konverter.Data.EntityConfigurations
{
    public class CegConfiguration : EntityTypeConfiguration<Ceg>
    {

        public CegConfiguration()
        {
            ToTable("Cegek");
            // Unlike the other configurations, HasKey is not chained onto ToTable here; the effect
            // is the same.
            HasKey(c => c.Id);

            // Key column ID, at most 3 characters; child rows store this value in CegId or
            // CompanyId.
            Property(c => c.Id).HasMaxLength(3).HasColumnName("ID");
            // Capped at 70 characters, the same cap AutomataLetoltesNaploConfiguration puts on
            // Cegnev.
            Property(c => c.Nev).HasColumnName("Nev").HasMaxLength(70);
            // 11 characters; Ceg.TaxpayerId takes the first 8 of them.
            Property(c => c.Adoszam).HasColumnName("Adoszam").HasMaxLength(11);

            // Stored as the enum's integer value, so renumbering CalsaVelAzonosito members would
            // change which program the existing rows point to.
            Property(c => c.Konyveloprogram).HasColumnName("KonyveloprogramTipusa");
            // 3 characters fit a value like C:\; Ceg.KonyvelesiAllomanyEleresiUtvonala builds the
            // company folder from it.
            Property(c => c.Meghajto).HasColumnName("Meghajto").HasMaxLength(3);
            // Also 3 characters; it becomes the last folder of
            // Ceg.KonyvelesiAllomanyEleresiUtvonala.
            Property(c => c.CegKodjaKonyvelesben).HasColumnName("CegKodjaKonyvelesben").HasMaxLength(3);
            // The column name InternetesVevoSorszama differs from the property name.
            Property(c => c.InternetesVevokKodja).HasColumnName("InternetesVevoSorszama").HasMaxLength(5);
            // The column spells NAV in upper case, unlike the property.
            Property(c => c.KommunikacioNavRendszerrel).HasColumnName("KommunikacioNAVRendszerrel");
            // These columns use the TechFelh prefix; the two keys are capped at 32 and 16
            // characters.
            Property(c => c.TechnikaiFelhNev).HasColumnName("TechFelhNev").HasMaxLength(20);
            Property(c => c.TechnikaiFelhJelszo).HasColumnName("TechFelhJelszo").HasMaxLength(20);
            Property(c => c.Alairokulcs).HasColumnName("TechFelhAlairokulcs").HasMaxLength(32);
            Property(c => c.Cserekulcs).HasColumnName("TechFelhCserekulcs").HasMaxLength(16);
            // Naplo columns hold a single character throughout this mapping, while Fokszam columns
            // hold 8.
            Property(c => c.SzallitoNaplo).HasColumnName("SzallitoNaplo").HasMaxLength(1);
            Property(c => c.SzallitokFokszam).HasColumnName("SzallitokFokszam").HasMaxLength(8);
            Property(c => c.DevizasSzallitoNaplo).HasColumnName("DevizasSzallitoNaplo").HasMaxLength(1);
            Property(c => c.BelfoldiDevizasSzallitokFokszam).HasColumnName("BelfoldiDevizasSzallitokFokszam").HasMaxLength(8);
            Property(c => c.LevonhatoAfaFokszam).HasColumnName("LevonhatoAfaFokszam").HasMaxLength(8);
            Property(c => c.KerekitesiKulonbozetFokszam).HasColumnName("KerekitesiKulonbozetFokszam").HasMaxLength(8);

            Property(x => x.PenztarFokszam_BSz).HasColumnName("PenztarFokszam_BSz").HasMaxLength(8);

            // AfaElszamolasMod and KpSzamlaKonyvelesMod are stored as integers, and Ceg's derived
            // flags compare against their members.
            Property(c => c.AfaElszamolasMod).HasColumnName("AfaElszamolasMod");

            Property(c => c.KpSzamlaKonyvelesMod).HasColumnName("KpSzamlaKonyvelesMod");

            Property(c => c.UtoljaraHasznaltBankImport).HasColumnName("UtoljaraHasznaltBankImport");
            // The column is UtoljaraHasznaltSzovegKepzesiMod, one letter longer than the property
            // name.
            Property(c => c.UtoljaraHasznaltSzovegKepzesMod).HasColumnName("UtoljaraHasznaltSzovegKepzesiMod");
            Property(c => c.HaviKivonatos).HasColumnName("HaviKivonatos");
            Property(c => c.BankSorszamFeltoltese0kal).HasColumnName("BankSorszamFeltoltese0kal");
            // A plain int column with no range constraint in the model.
            Property(c => c.BankSorszamHossza).HasColumnName("BankSorszamHossza");
            // The English property names BankNumberFormat and BankText map to BankSorszamFormatum
            // and BankSorszamSzoveg, the latter capped at 9 characters.
            Property(c => c.BankNumberFormat).HasColumnName("BankSorszamFormatum");
            Property(c => c.BankText).HasColumnName("BankSorszamSzoveg").HasMaxLength(9);
            Property(c => c.BankNaplo).HasColumnName("BankNaplo").HasMaxLength(1);
            Property(c => c.BankFokszam).HasColumnName("BankFokszam").HasMaxLength(8);
            Property(c => c.VevoNaplo).HasColumnName("VevoNaplo").HasMaxLength(1);
            Property(c => c.BelfoldiVevokFokszam).HasColumnName("BelfoldiVevokFokszam").HasMaxLength(8);
            Property(c => c.PenztarNaplo).HasColumnName("PenztarNaplo").HasMaxLength(1);
            // The column ends in _Ksz while the property ends in _KSz; EF uses the column text
            // given here in its SQL.
            Property(c => c.PenztarFokszam_KSz).HasColumnName("PenztarFokszam_Ksz").HasMaxLength(8);

            Property(c => c.Arbevetel27Fokszam).HasColumnName("Arbevetel27Fokszam").HasMaxLength(8);
            Property(c => c.Arbevetel18Fokszam).HasColumnName("Arbevetel18Fokszam").HasMaxLength(8);
            Property(c => c.Arbevetel5Fokszam).HasColumnName("Arbevetel5Fokszam").HasMaxLength(8);
            Property(c => c.Arbevetel0Fokszam).HasColumnName("Arbevetel0Fokszam").HasMaxLength(8);

            // Only rates 27, 18 and 5 have Afa account columns, while Arbevetel above also has a 0
            // column.
            Property(c => c.Afa27Fokszam).HasColumnName("Afa27Fokszam").HasMaxLength(8);
            Property(c => c.Afa18Fokszam).HasColumnName("Afa18Fokszam").HasMaxLength(8);
            Property(c => c.Afa5Fokszam).HasColumnName("Afa5Fokszam").HasMaxLength(8);

            // Afagyujto and ElolegAfagyujto codes are 2 characters.
            Property(c => c.Afagyujto27Kod).HasColumnName("Afagyujto27Kod").HasMaxLength(2);
            Property(c => c.Afagyujto18Kod).HasColumnName("Afagyujto18Kod").HasMaxLength(2);
            Property(c => c.Afagyujto5Kod).HasColumnName("Afagyujto5Kod").HasMaxLength(2);
            Property(c => c.Afagyujto0Kod).HasColumnName("Afagyujto0Kod").HasMaxLength(2);

            Property(c => c.ElolegAfagyujto27Kod).HasColumnName("ElolegAfagyujto27Kod").HasMaxLength(2);
            Property(c => c.ElolegAfagyujto18Kod).HasColumnName("ElolegAfagyujto18Kod").HasMaxLength(2);
            Property(c => c.ElolegAfagyujto5Kod).HasColumnName("ElolegAfagyujto5Kod").HasMaxLength(2);
            Property(c => c.ElolegAfagyujto0Kod).HasColumnName("ElolegAfagyujto0Kod").HasMaxLength(2);

            // Gyujto accounts are 8 characters, unlike the 2-character codes above.
            Property(c => c.Gyujto27).HasColumnName("Gyujto27").HasMaxLength(8);
            Property(c => c.Gyujto18).HasColumnName("Gyujto18").HasMaxLength(8);
            Property(c => c.Gyujto5).HasColumnName("Gyujto5").HasMaxLength(8);
            Property(c => c.Gyujto0).HasColumnName("Gyujto0").HasMaxLength(8);
            // From here on the lambda parameter is named x instead of c; this is only a name and
            // changes nothing.
            Property(x => x.AfaFokszam).HasColumnName("AfaFokszam").HasMaxLength(8);
            // Each payment-kind revenue account from Inkasszo to Barter is a separate 8-character
            // column.
            Property(x => x.InkasszoArbevetelFokszam).HasColumnName("InkasszoArbevetelFokszam").HasMaxLength(8);
            Property(x => x.AtutalasArbevetelFokszam).HasColumnName("AtutalasArbevetelFokszam").HasMaxLength(8);
            Property(x => x.CsekkArbevetelFokszam).HasColumnName("CsekkArbevetelFokszam").HasMaxLength(8);
            Property(x => x.KeszpenzArbevetelFokszam).HasColumnName("KeszpenzArbevetelFokszam").HasMaxLength(8);
            Property(x => x.UtanvetArbevetelFokszam).HasColumnName("UtanvetArbevetelFokszam").HasMaxLength(8);
            Property(x => x.HitelkartyaArbevetelFokszam).HasColumnName("HitelkartyaArbevetelFokszam").HasMaxLength(8);
            Property(x => x.KompenzacioArbevetelFokszam).HasColumnName("KompenzacioArbevetelFokszam").HasMaxLength(8);
            Property(x => x.EgyebArbevetelFokszam).HasColumnName("EgyebArbevetelFokszam").HasMaxLength(8);
            Property(x => x.BankkartyaArbevetelFokszam).HasColumnName("BankkartyaArbevetelFokszam").HasMaxLength(8);
            Property(x => x.HalasztottKpArbevetelFokszam).HasColumnName("HalasztottKpArbevetelFokszam").HasMaxLength(8);
            Property(x => x.PayPalArbevetelFokszam).HasColumnName("PayPalArbevetelFokszam").HasMaxLength(8);
            Property(x => x.SzepKartyaArbevetelFokszam).HasColumnName("SzepKartyaArbevetelFokszam").HasMaxLength(8);
            Property(x => x.UtalvanyArbevetelFokszam).HasColumnName("UtalvanyArbevetelFokszam").HasMaxLength(8);
            Property(x => x.BarionArbevetelFokszam).HasColumnName("BarionArbevetelFokszam").HasMaxLength(8);

            Property(x => x.BarterArbevetelFokszam).HasColumnName("BarterArbevetelFokszam").HasMaxLength(8);

            Property(c => c.KerekitesNyeresegFokszam).HasColumnName("KerekitesNyeresegFokszam").HasMaxLength(8);
            Property(c => c.KerekitesVesztesegFokszam).HasColumnName("KerekitesVesztesegFokszam").HasMaxLength(8);

            // ElolegFokszam is a single account that sits beside the per-rate Eloleg27, 18, 5 and
            // 0 columns.
            Property(c => c.ElolegFokszam).HasColumnName("ElolegFokszam").HasMaxLength(8);
            Property(c => c.Eloleg27Fokszam).HasColumnName("Eloleg27Fokszam").HasMaxLength(8);
            Property(c => c.Eloleg18Fokszam).HasColumnName("Eloleg18Fokszam").HasMaxLength(8);
            Property(c => c.Eloleg5Fokszam).HasColumnName("Eloleg5Fokszam").HasMaxLength(8);
            Property(c => c.Eloleg0Fokszam).HasColumnName("Eloleg0Fokszam").HasMaxLength(8);

            // One character long, like the other Naplo columns.
            Property(c => c.KulfoldiVevoNaplo).HasColumnName("KulfoldiVevoNaplo").HasMaxLength(1);
            Property(c => c.BelfoldiVevokDevizabanFokszam).HasColumnName("BelfoldiVevokDevizabanFokszam").HasMaxLength(8);
            Property(c => c.KulfoldiVevokForintbanFokszam).HasColumnName("KulfoldiVevokForintbanFokszam").HasMaxLength(8);
            Property(c => c.KulfoldiVevokDevizabanFokszam).HasColumnName("KulfoldiVevokDevizabanFokszam").HasMaxLength(8);

            // The rate-specific accounts use the suffixes 27, 18, 5 and 0, matching the property
            // names one to one.
            Property(c => c.BelfoldiErtekesitesNettoArbevetele27Fokszam).HasColumnName("BelfoldiErtekesitesNettoArbevetele27Fokszam").HasMaxLength(8);
            Property(c => c.BelfoldiErtekesitesNettoArbevetele18Fokszam).HasColumnName("BelfoldiErtekesitesNettoArbevetele18Fokszam").HasMaxLength(8);
            Property(c => c.BelfoldiErtekesitesNettoArbevetele5Fokszam).HasColumnName("BelfoldiErtekesitesNettoArbevetele5Fokszam").HasMaxLength(8);
            Property(c => c.BelfoldiErtekesitesNettoArbevetele0Fokszam).HasColumnName("BelfoldiErtekesitesNettoArbevetele0Fokszam").HasMaxLength(8);
            // A single 8-character account, not split by rate like the Afa27, 18 and 5 columns.
            Property(c => c.FizetendoAfaFokszam).HasColumnName("FizetendoAfaFokszam").HasMaxLength(8);
            Property(c => c.EUErtekesitesNettoArbevetelFokszam).HasColumnName("EUErtekesitesNettoArbevetelFokszam").HasMaxLength(8);
            Property(c => c.EUSzolgaltatasNyujtasNettoArbevetelFokszam).HasColumnName("EUSzolgaltatasNyujtasNettoArbevetelFokszam").HasMaxLength(8);
            Property(c => c.ExportErtekesitesNettoArbevetelFokszam).HasColumnName("ExportErtekesitesNettoArbevetelFokszam").HasMaxLength(8);
            Property(c => c.ExportSzolgaltatasNyujtasNettoArbevetelFokszam).HasColumnName("ExportSzolgaltatasNyujtasNettoArbevetelFokszam").HasMaxLength(8);
            Property(c => c.BelfoldiErtekesitesbolKapottElolegek27Fokszam).HasColumnName("BelfoldiErtekesitesbolKapottElolegek27Fokszam").HasMaxLength(8);
            Property(c => c.BelfoldiErtekesitesbolKapottElolegek18Fokszam).HasColumnName("BelfoldiErtekesitesbolKapottElolegek18Fokszam").HasMaxLength(8);
            Property(c => c.BelfoldiErtekesitesbolKapottElolegek5Fokszam).HasColumnName("BelfoldiErtekesitesbolKapottElolegek5Fokszam").HasMaxLength(8);
            Property(c => c.BelfoldiErtekesitesbolKapottElolegek0Fokszam).HasColumnName("BelfoldiErtekesitesbolKapottElolegek0Fokszam").HasMaxLength(8);
            Property(c => c.EUErtekesitesbolKapottElolegekFokszam).HasColumnName("EUErtekesitesbolKapottElolegekFokszam").HasMaxLength(8);
            Property(c => c.EUSzolgaltatasNyujtasbolKapottElolegekFokszam).HasColumnName("EUSzolgaltatasNyujtasbolKapottElolegekFokszam").HasMaxLength(8);
            Property(c => c.ExportErtekesitesbolKapottElolegekFokszam).HasColumnName("ExportErtekesitesbolKapottElolegekFokszam").HasMaxLength(8);
            Property(c => c.ExportSzolgaltatasNyujtasbolKapottElolegekFokszam).HasColumnName("ExportSzolgaltatasNyujtasbolKapottElolegekFokszam").HasMaxLength(8);
            // ArbevetelGyujto columns are 8 characters, the Fokszam width.
            Property(c => c.EUErtekesitesArbevetelGyujto).HasColumnName("EUErtekesitesArbevetelGyujto").HasMaxLength(8);
            Property(c => c.EUSzolgaltatasNyujtasArbevetelGyujto).HasColumnName("EUSzolgaltatasNyujtasArbevetelGyujto").HasMaxLength(8);
            Property(c => c.ExportErtekesitesArbevetelGyujto).HasColumnName("ExportErtekesitesArbevetelGyujto").HasMaxLength(8);
            Property(c => c.ExportSzolgaltatasNyujtasArbevetelGyujto).HasColumnName("ExportSzolgaltatasNyujtasArbevetelGyujto").HasMaxLength(8);
            Property(c => c.BelfoldiErtekesites27ArbevetelGyujto).HasColumnName("BelfoldiErtekesites27ArbevetelGyujto").HasMaxLength(8);
            Property(c => c.BelfoldiErtekesites18ArbevetelGyujto).HasColumnName("BelfoldiErtekesites18ArbevetelGyujto").HasMaxLength(8);
            Property(c => c.BelfoldiErtekesites5ArbevetelGyujto).HasColumnName("BelfoldiErtekesites5ArbevetelGyujto").HasMaxLength(8);
            Property(c => c.BelfoldiErtekesites0ArbevetelGyujto).HasColumnName("BelfoldiErtekesites0ArbevetelGyujto").HasMaxLength(8);
            // Every GyujtoKod column from here to the end of this block is 2 characters.
            Property(c => c.EUErtekesitesAfaGyujtoKod).HasColumnName("EUErtekesitesAfaGyujtoKod").HasMaxLength(2);
            Property(c => c.EUSzolgaltatasNyujtasAfaGyujtoKod).HasColumnName("EUSzolgaltatasNyujtasAfaGyujtoKod").HasMaxLength(2);
            Property(c => c.ExportErtekesitesAfaGyujtoKod).HasColumnName("ExportErtekesitesAfaGyujtoKod").HasMaxLength(2);
            Property(c => c.ExportSzolgaltatasNyujtasAfaGyujtoKod).HasColumnName("ExportSzolgaltatasNyujtasAfaGyujtoKod").HasMaxLength(2);
            Property(c => c.EUSzolgaltatasNyujtasElolegAfaGyujtoKod).HasColumnName("EUSzolgaltatasNyujtasElolegAfaGyujtoKod").HasMaxLength(2);
            Property(c => c.ExportErtekesitesElolegAfaGyujtoKod).HasColumnName("ExportErtekesitesElolegAfaGyujtoKod").HasMaxLength(2);
            // Both the property and the column read ElolegAfagyGyujtoKod, unlike its siblings'
            // ElolegAfaGyujtoKod; keep the exact name when querying or mapping.
            Property(c => c.ExportSzolgaltatasNyujtasElolegAfagyGyujtoKod).HasColumnName("ExportSzolgaltatasNyujtasElolegAfagyGyujtoKod").HasMaxLength(2);
            Property(c => c.BelfoldiErtekesites27AfaGyujtoKod).HasColumnName("BelfoldiErtekesites27AfaGyujtoKod").HasMaxLength(2);
            Property(c => c.BelfoldiErtekesites18AfaGyujtoKod).HasColumnName("BelfoldiErtekesites18AfaGyujtoKod").HasMaxLength(2);
            Property(c => c.BelfoldiErtekesites5AfaGyujtoKod).HasColumnName("BelfoldiErtekesites5AfaGyujtoKod").HasMaxLength(2);
            Property(c => c.BelfoldiErtekesites0AfaGyujtoKod).HasColumnName("BelfoldiErtekesites0AfaGyujtoKod").HasMaxLength(2);
            Property(c => c.BelfoldiErtekesites27ElolegAfaGyujtoKod).HasColumnName("BelfoldiErtekesites27ElolegAfaGyujtoKod").HasMaxLength(2);
            Property(c => c.BelfoldiErtekesites18ElolegAfaGyujtoKod).HasColumnName("BelfoldiErtekesites18ElolegAfaGyujtoKod").HasMaxLength(2);
            Property(c => c.BelfoldiErtekesites5ElolegAfaGyujtoKod).HasColumnName("BelfoldiErtekesites5ElolegAfaGyujtoKod").HasMaxLength(2);
            Property(c => c.BelfoldiErtekesites0ElolegAfaGyujtoKod).HasColumnName("BelfoldiErtekesites0ElolegAfaGyujtoKod").HasMaxLength(2);
            // A separate bool column, independent of the AfaElszamolasMod enum.
            Property(c => c.PenzforgalmiAfa).HasColumnName("PenzforgalmiAfa");
            Property(c => c.Ptgszlah).HasColumnName("Ptgszlah");
            // The column is FeladasPenzarba, without the t that the property name FeladasPenztarba
            // has.
            Property(c => c.FeladasPenztarba).HasColumnName("FeladasPenzarba");
            // The column ArbevetelBontasanakModja differs by one vowel from the property
            // ArbevetelBontosanakModja.
            Property(c => c.ArbevetelBontosanakModja).HasColumnName("ArbevetelBontasanakModja");
            Property(c => c.Afaaranyositas).HasColumnName("Afaaranyositas");
            // Address parts are capped at 5 to 25 characters, so longer input has to be shortened
            // before saving.
            Property(c => c.Iranyitoszam).HasColumnName("Iranyitoszam").HasMaxLength(8);
            Property(c => c.Telepules).HasColumnName("Telepules").HasMaxLength(25);
            Property(c => c.KozteruletNeve).HasColumnName("KozteruletNeve").HasMaxLength(25);
            Property(c => c.KozteruletJellege).HasColumnName("KozteruletJellege").HasMaxLength(15);
            Property(c => c.Hazszam).HasColumnName("Hazszam").HasMaxLength(8);
            Property(c => c.Epulet).HasColumnName("Epulet").HasMaxLength(5);
            Property(c => c.Lepcsohaz).HasColumnName("Lepcsohaz").HasMaxLength(5);
            Property(c => c.Emelet).HasColumnName("Emelet").HasMaxLength(5);
            Property(c => c.Ajto).HasColumnName("Ajto").HasMaxLength(5);
            // KonyvelesFeladasMod is stored in column AnaltikahozTartozoKonyvelesKepzesMod, and
            // Ceg's Kontir flags read this enum.
            Property(c => c.KonyvelesFeladasMod).HasColumnName("AnaltikahozTartozoKonyvelesKepzesMod"); 
             
            // These four flags are required bool columns; PenzugyiTeljesitesekFeladasa maps to the
            // shorter name PenzugyiTeljFeladasa.
            Property(x => x.AutomataBejovoSzamlaLetoltes).HasColumnName("AutomataBejovoSzamlaLetoltes").IsRequired();
            Property(x => x.AutomataKimenoSzamlaLetoltes).HasColumnName("AutomataKimenoSzamlaLetoltes").IsRequired();
            Property(x => x.AutomataPenztargepAdatLetoltes).HasColumnName("AutomataPenztargepAdatLetoltes").IsRequired();
            Property(x => x.PenzugyiTeljesitesekFeladasa).HasColumnName("PenzugyiTeljFeladasa").IsRequired();

            // Required with an 8-character cap; Ceg's constructor leaves it null, so every new
            // company must be given a value.
            Property(x => x.TevesUtalas).HasColumnName("TevesUtalas").HasMaxLength(8).IsRequired();

            // The column ends in Kulcskod with a lower-case k. It is required and 2 characters
            // long, and it is also left null by Ceg's constructor.
            Property(x => x._0SzazalekosAfaKulcsKod).HasColumnName("_0SzazalekosAfaKulcskod").HasMaxLength(2).IsRequired();
            Property(x => x.AtvettVevoEsArbevetelFokonyviSzamlakHasznalata).HasColumnName("AtvettVevoEsArbevetelFokonyviSzamlakHasznalata").IsRequired();
            // Ceg.AlanyiAdomentes has no line in this constructor, so EF maps it by convention to
            // a column of the same name.
            Property(x => x.AfaMentesTetelekAfaParamterekNelkulKonyvelese).HasColumnName("AfaMentesTetelekAfaParamterekNelkulKonyvelese").IsRequired();

        }

    }
}
