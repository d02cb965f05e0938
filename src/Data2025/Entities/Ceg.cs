/*
 * Entity class holding one company's settings in the previous year's database. Most properties are
 * string codes, many repeated per suffix such as 27, 18, 5 or 0, alongside enum and bool switches.
 * The constructor starts all five child collections as empty lists. The virtual navigation
 * properties let EF load the company's BankiFeltetel, PenztargepTorzs, OpgAdat, KSzOsaAdat and
 * BSzOdaAdat children.
 */
using System.Collections.Generic;
using Konverter.Data;

namespace Konverter.Data2025.Entities
{
    /// <summary>
    /// A company in the previous year's database; read only by the year-to-year take-over.
    /// </summary>
    public class Ceg
    {
        /// <summary>
        /// Each collection starts empty rather than null, so code building a new Ceg can call Add
        /// on it without a null check.
        /// </summary>
        public Ceg()
        {
            BankiFeltetelek = new List<BankiFeltetel>();
            PenztargepTorzsek = new List<PenztargepTorzs>();
            OpgAdatok = new List<OpgAdat>();
            CaldarelAdatok = new List<KSzOsaAdat>();
            BejovoSzamlak = new List<BSzOdaAdat>();
        }

        /// <summary>
        /// Id is a string key; BSzOdaAdat.CegId refers to it with the same type.
        /// </summary>
        public string Id { get; set; }
        public string Nev { get; set; }
        public string Adoszam { get; set; }
        /// <summary>
        /// Several properties share their enum type's name, such as AfaElszamolasMod and Ptgszlah
        /// below; C# resolves which is meant from context.
        /// </summary>
        public CalsaVelAzonosito Konyveloprogram { get; set; }
        public string Meghajto { get; set; }
        public string CegKodjaKonyvelesben { get; set; }
        public string InternetesVevokKodja { get; set; }
        public bool KommunikacioNavRendszerrel { get; set; }
        public string TechnikaiFelhNev { get; set; }
        public string TechnikaiFelhJelszo { get; set; }
        public string Alairokulcs { get; set; }
        public string Cserekulcs { get; set; }
        public string SzallitoNaplo { get; set; }
        public string SzallitokFokszam { get; set; }
        public string DevizasSzallitoNaplo { get; set; }
        public string BelfoldiDevizasSzallitokFokszam { get; set; }
        public string LevonhatoAfaFokszam { get; set; }
        public string KerekitesiKulonbozetFokszam { get; set; }
        /// <summary>
        /// There are two separate penztar account fields, PenztarFokszam_BSz here and
        /// PenztarFokszam_KSz further down. Their suffixes echo the BSzOdaAdat and KSzOsaAdat
        /// entity names, so code must pick the field for the invoice side it handles.
        /// </summary>
        public string PenztarFokszam_BSz { get; set; }
        public AfaElszamolasMod AfaElszamolasMod { get; set; }
        public KpSzamlaKonyvelesMod KpSzamlaKonyvelesMod { get; set; }
        public BankImportFormatum UtoljaraHasznaltBankImport { get; set; }
        public BankiSzovegKepzesMod UtoljaraHasznaltSzovegKepzesMod { get; set; }
        public bool HaviKivonatos { get; set; }
        public bool BankSorszamFeltoltese0kal { get; set; }
        public int BankSorszamHossza { get; set; }
        public SorszamFormatumok BankNumberFormat { get; set; }
        public string BankText { get; set; }
        public string BankNaplo { get; set; }
        public string BankFokszam { get; set; }
        public string VevoNaplo { get; set; }
        public string BelfoldiVevokFokszam { get; set; }
        public string PenztarNaplo { get; set; }
        public string PenztarFokszam_KSz { get; set; }
        /// <summary>
        /// Arbevetel has fields for 27, 18, 5 and 0, but the Afa fields below stop at 5, so there
        /// is no Afa0Fokszam to read.
        /// </summary>
        public string Arbevetel27Fokszam { get; set; }
        public string Arbevetel18Fokszam { get; set; }
        public string Arbevetel5Fokszam { get; set; }
        public string Arbevetel0Fokszam { get; set; }
        public string Afa27Fokszam { get; set; }
        public string Afa18Fokszam { get; set; }
        public string Afa5Fokszam { get; set; }
        /// <summary>
        /// Afagyujto, ElolegAfagyujto and Gyujto each have one field per suffix 27, 18, 5 and 0, in
        /// that order.
        /// </summary>
        public string Afagyujto27Kod { get; set; }
        public string Afagyujto18Kod { get; set; }
        public string Afagyujto5Kod { get; set; }
        public string Afagyujto0Kod { get; set; }
        public string ElolegAfagyujto27Kod { get; set; }
        public string ElolegAfagyujto18Kod { get; set; }
        public string ElolegAfagyujto5Kod { get; set; }
        public string ElolegAfagyujto0Kod { get; set; }
        public string Gyujto27 { get; set; }
        public string Gyujto18 { get; set; }
        public string Gyujto5 { get; set; }
        public string Gyujto0 { get; set; }
        public string AfaFokszam { get; set; }
        /// <summary>
        /// Fifteen ...ArbevetelFokszam fields, Inkasszo through Barter, each a separate string.
        /// This class holds no lookup from a FizetesModTipus value to any of them.
        /// </summary>
        public string InkasszoArbevetelFokszam { get; set; }
        public string AtutalasArbevetelFokszam { get; set; }
        public string CsekkArbevetelFokszam { get; set; }
        public string KeszpenzArbevetelFokszam { get; set; }
        public string UtanvetArbevetelFokszam { get; set; }
        public string HitelkartyaArbevetelFokszam { get; set; }
        public string KompenzacioArbevetelFokszam { get; set; }
        public string EgyebArbevetelFokszam { get; set; }
        public string BankkartyaArbevetelFokszam { get; set; }
        public string HalasztottKpArbevetelFokszam { get; set; }
        public string PayPalArbevetelFokszam { get; set; }
        public string SzepKartyaArbevetelFokszam { get; set; }
        public string UtalvanyArbevetelFokszam { get; set; }
        public string BarionArbevetelFokszam { get; set; }
        public string BarterArbevetelFokszam { get; set; }
        public string KerekitesNyeresegFokszam { get; set; }
        public string KerekitesVesztesegFokszam { get; set; }
        /// <summary>
        /// ElolegFokszam has no suffix, next to four suffixed Eloleg fields for 27, 18, 5 and 0.
        /// </summary>
        public string ElolegFokszam { get; set; }
        public string Eloleg27Fokszam { get; set; }
        public string Eloleg18Fokszam { get; set; }
        public string Eloleg5Fokszam { get; set; }
        public string Eloleg0Fokszam { get; set; }
        public string KulfoldiVevoNaplo { get; set; }
        public string BelfoldiVevokDevizabanFokszam { get; set; }
        public string KulfoldiVevokForintbanFokszam { get; set; }
        public string KulfoldiVevokDevizabanFokszam { get; set; }
        /// <summary>
        /// The fields from here follow one pattern. Belfoldi sales are split by rate 27, 18, 5 and
        /// 0. EU and Export are each split into Ertekesites and SzolgaltatasNyujtas. Each of these
        /// combinations gets a NettoArbevetel account, a KapottElolegek account, an ArbevetelGyujto
        /// and an AfaGyujtoKod.
        /// </summary>
        public string BelfoldiErtekesitesNettoArbevetele27Fokszam { get; set; }
        public string BelfoldiErtekesitesNettoArbevetele18Fokszam { get; set; }
        public string BelfoldiErtekesitesNettoArbevetele5Fokszam { get; set; }
        public string BelfoldiErtekesitesNettoArbevetele0Fokszam { get; set; }
        public string FizetendoAfaFokszam { get; set; }
        public string EUErtekesitesNettoArbevetelFokszam { get; set; }
        public string EUSzolgaltatasNyujtasNettoArbevetelFokszam { get; set; }
        public string ExportErtekesitesNettoArbevetelFokszam { get; set; }
        public string ExportSzolgaltatasNyujtasNettoArbevetelFokszam { get; set; }
        public string BelfoldiErtekesitesbolKapottElolegek27Fokszam { get; set; }
        public string BelfoldiErtekesitesbolKapottElolegek18Fokszam { get; set; }
        public string BelfoldiErtekesitesbolKapottElolegek5Fokszam { get; set; }
        public string BelfoldiErtekesitesbolKapottElolegek0Fokszam { get; set; }
        public string EUErtekesitesbolKapottElolegekFokszam { get; set; }
        public string EUSzolgaltatasNyujtasbolKapottElolegekFokszam { get; set; }
        public string ExportErtekesitesbolKapottElolegekFokszam { get; set; }
        public string ExportSzolgaltatasNyujtasbolKapottElolegekFokszam { get; set; }
        public string EUErtekesitesArbevetelGyujto { get; set; }
        public string EUSzolgaltatasNyujtasArbevetelGyujto { get; set; }
        public string ExportErtekesitesArbevetelGyujto { get; set; }
        public string ExportSzolgaltatasNyujtasArbevetelGyujto { get; set; }
        public string BelfoldiErtekesites27ArbevetelGyujto { get; set; }
        public string BelfoldiErtekesites18ArbevetelGyujto { get; set; }
        public string BelfoldiErtekesites5ArbevetelGyujto { get; set; }
        public string BelfoldiErtekesites0ArbevetelGyujto { get; set; }
        public string EUErtekesitesAfaGyujtoKod { get; set; }
        public string EUSzolgaltatasNyujtasAfaGyujtoKod { get; set; }
        public string ExportErtekesitesAfaGyujtoKod { get; set; }
        public string ExportSzolgaltatasNyujtasAfaGyujtoKod { get; set; }
        /// <summary>
        /// Only three EU and Export ElolegAfaGyujtoKod fields follow, while the Belfoldi group
        /// further down has one per rate.
        /// </summary>
        public string EUSzolgaltatasNyujtasElolegAfaGyujtoKod { get; set; }
        public string ExportErtekesitesElolegAfaGyujtoKod { get; set; }
        public string ExportSzolgaltatasNyujtasElolegAfagyGyujtoKod { get; set; }
        public string BelfoldiErtekesites27AfaGyujtoKod { get; set; }
        public string BelfoldiErtekesites18AfaGyujtoKod { get; set; }
        public string BelfoldiErtekesites5AfaGyujtoKod { get; set; }
        public string BelfoldiErtekesites0AfaGyujtoKod { get; set; }
        public string BelfoldiErtekesites27ElolegAfaGyujtoKod { get; set; }
        public string BelfoldiErtekesites18ElolegAfaGyujtoKod { get; set; }
        public string BelfoldiErtekesites5ElolegAfaGyujtoKod { get; set; }
        public string BelfoldiErtekesites0ElolegAfaGyujtoKod { get; set; }
        /// <summary>
        /// The switches from PenzforgalmiAfa to ArbevetelBontosanakModja are independent
        /// properties; nothing in this class keeps them consistent with each other.
        /// </summary>
        public bool PenzforgalmiAfa { get; set; }
        public Ptgszlah Ptgszlah { get; set; }
        public bool FeladasPenztarba { get; set; }
        public ArbevetelBontosanakModja ArbevetelBontosanakModja { get; set; }
        public bool Afaaranyositas { get; set; }
        /// <summary>
        /// The address is split into nine strings. Hazszam, Emelet and Ajto are strings too, so
        /// their values need not be numeric.
        /// </summary>
        public string Iranyitoszam { get; set; }
        public string Telepules { get; set; }
        public string KozteruletNeve { get; set; }
        public string KozteruletJellege { get; set; }
        public string Hazszam { get; set; }
        public string Epulet { get; set; }
        public string Lepcsohaz { get; set; }
        public string Emelet { get; set; }
        public string Ajto { get; set; }
        public KonyvelesFeladasMod KonyvelesFeladasMod { get; set; }
        /// <summary>
        /// Three separate Automata...Letoltes flags, each of which can be on or off independently
        /// of the others.
        /// </summary>
        public bool AutomataBejovoSzamlaLetoltes { get; set; }
        public bool AutomataKimenoSzamlaLetoltes { get; set; }
        public bool AutomataPenztargepAdatLetoltes { get; set; }
        public bool PenzugyiTeljesitesekFeladasa { get; set; }
        public string TevesUtalas { get; set; }
        /// <summary>
        /// The leading underscore is needed because a C# identifier cannot start with a digit.
        /// </summary>
        public string _0SzazalekosAfaKulcsKod { get; set; }
        public bool AtvettVevoEsArbevetelFokonyviSzamlakHasznalata { get; set; }
        public bool AfaMentesTetelekAfaParamterekNelkulKonyvelese { get; set; }
        public bool AlanyiAdomentes { get; set; }

        /// <summary>
        /// CaldarelAdatok holds KSzOsaAdat rows and BejovoSzamlak holds BSzOdaAdat rows. Being
        /// virtual lets EF fill these collections lazily when proxies are in use.
        /// </summary>
        public virtual ICollection<BankiFeltetel> BankiFeltetelek { get; set; }
        public virtual ICollection<PenztargepTorzs> PenztargepTorzsek { get; set; }
        public virtual ICollection<OpgAdat> OpgAdatok { get; set; }
        public virtual ICollection<KSzOsaAdat> CaldarelAdatok { get; set; }
        public virtual ICollection<BSzOdaAdat> BejovoSzamlak { get; set; }
    }
}
