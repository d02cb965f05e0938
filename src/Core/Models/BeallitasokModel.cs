/*
 * Reads five user settings live from Settings.Default, and BeallitasokMentese writes those same
 * five back and saves them. AdatokAtvetele copies companies, with their BankiFeltetelek,
 * PenztargepTorzsek and OpgAdatok, from a previous-year database into the current one. It writes
 * progress and refusal lines into AtveteliRiport for the caller to read. Reads go through a
 * Data2025 context, while writes go through the static Data.KonverterDbContext, which the import
 * closes first and resets at the end. The remaining methods are small helpers for font size, the
 * backup folder and the database location.
 */
using Konverter.Core.Interfaces;
using Konverter.Core.Models;
using Konverter.Data;
using Konverter.Data.Entities;
using Konverter.Properties;
using System;
using System.Data.Entity;
using System.IO;
using System.Linq;

namespace Konverter.Core.Models
{
    public class BeallitasokModel : IBeallitasokModel
    {
        /// <summary>
        /// Both paths are computed once here from the work-folder helpers and the configured file
        /// names. The getter-only properties keep them for the object's lifetime, so a later change
        /// of work folder needs a new instance.
        /// </summary>
        public BeallitasokModel()
        {
            LicencFajlElersiUtvonala = Path.Combine(Segedprogramok.GetWorkFolderPath(), Configurations.LICENC_FILE_NAME);
            ElozoEviDbEleresiUtvonala = Path.Combine(Segedprogramok.GetPreviousYearWorkFolderPath(), Configurations.DATABASE_FILE_NAME);
        }

        /// <summary>
        /// AdatokAtvetele appends to this text with += and replaces it only in the old-version
        /// case. Calling the import twice on one instance therefore stacks both runs' messages
        /// unless the caller clears it. A null starting value works, because string concatenation
        /// treats null as empty.
        /// </summary>
        public string AtveteliRiport { get; set; }
        public string LicencFajlElersiUtvonala { get; }
        public string ElozoEviDbEleresiUtvonala { get; }
        /// <summary>
        /// These five getters read Settings.Default on every access rather than caching, so values
        /// written by BeallitasokMentese show up here at once.
        /// </summary>
        public bool FrissitesEllenorzese => Settings.Default.FrissitesEllenorzese;
        /// <summary>
        /// The setting is stored as a short (see BeallitasokMentese) and cast straight back. A
        /// stored number with no named Betumeret member passes through unchanged.
        /// </summary>
        public Betumeret Betumeret => (Betumeret)Settings.Default.Betumeret;
        public string BiztonsagiMentesHelye => Settings.Default.BiztonsagiMentesHelye;
        public bool AutomataLetoltesKerdesProgramIndulasakor => Settings.Default.AutomataLetoltesProgramIndulaskor;
        public bool AtlepettJelolesAnalitikaban => Settings.Default.AtlepettJelolesAnalitikaban;

        /// <summary>
        /// Expects the full path of a previous-year database file. The method returns nothing, so
        /// the caller reads the outcome from AtveteliRiport; only exceptions escape it.
        /// </summary>
        public void AdatokAtvetele(string elozoEviDbEleresiUtvonala)
        {
            // The size limit comes from the Data2025 context class, which matches the database
            // being opened rather than the current-year one.
            string connectionString = $@"Data Source={elozoEviDbEleresiUtvonala};Max Database Size={Data2025.KonverterDbContext.AdatbazisMaxMeret}";
            // The current-year context is closed before the other database is opened. The finally
            // block pairs this with Reset on every exit path, including the early return for an
            // old version and any exception.
            Data.KonverterDbContext.Bezar();

            try
            {
                // The using block disposes the previous-year context on every way out, including
                // the early return, before the finally block runs Reset.
                using (Data2025.KonverterDbContext db = new Data2025.KonverterDbContext(connectionString))
                {
                    // First() throws InvalidOperationException when the version table is empty.
                    // For example, Verzio 1 replaces the report with the update message and copies
                    // nothing, while Verzio 2 or higher goes on to the loop.
                    if (db.AdatbazisVerzioszam.First().Verzio < 2)
                    {
                        // This line uses = rather than +=, so any earlier report text is wiped
                        // before the early return.
                        AtveteliRiport = "Az előző évi program verziója nem az aktuális legfrissebb verzió. Csak a legfrissebb verzióból lehetséges az átvétel. Frissítse az előző évi programot!";
                        return;
                    }

                    AtveteliRiport += "Adatátvétel kezdése...\n";
                    // Include loads each company's BankiFeltetelek, PenztargepTorzsek and
                    // OpgAdatok with it. ToList reads every company before the first write to the
                    // current database, so the child loops below work on data already in memory.
                    foreach (var ceg in db.Cegek.Include(x => x.BankiFeltetelek).Include(x => x.PenztargepTorzsek).Include(x => x.OpgAdatok).ToList())
                    {
                        // A company whose Id the current database already holds is never merged or
                        // overwritten. It gets a refusal line naming the current year's program,
                        // and the loop moves on to the next company.
                        if (Konverter.Data.KonverterDbContext.GetDb().Cegek.Find(ceg.Id) != null)
                        {
                            // The refused company's bank rules, register records and daily records
                            // are not looked at either.
                            AtveteliRiport += $"A(z) {ceg.Id} kódú cég átvételel nem lehetséges, mert van már az adatbázisban cég megegyező kóddal! Ha át akarja venni a céget, akkor előtte törölje az azonos kódú céget a {Program.EV}. évi programból!\n";
                            continue;
                        }

                        // Every field is copied one by one, so a column added to Ceg keeps its
                        // default here until it gets its own line. The enum casts convert by
                        // underlying number, so the current-year enums must keep the previous
                        // year's numbering, or values land on different members.
                        Konverter.Data.Entities.Ceg ujCeg = new Konverter.Data.Entities.Ceg
                        {
                            Id = ceg.Id,
                            Nev = ceg.Nev,
                            Adoszam = ceg.Adoszam,
                            Konyveloprogram = (CalsaVelAzonosito)ceg.Konyveloprogram,
                            Meghajto = ceg.Meghajto,
                            CegKodjaKonyvelesben = ceg.CegKodjaKonyvelesben,
                            InternetesVevokKodja = ceg.InternetesVevokKodja,
                            KommunikacioNavRendszerrel = ceg.KommunikacioNavRendszerrel,
                            TechnikaiFelhNev = ceg.TechnikaiFelhNev,
                            TechnikaiFelhJelszo = ceg.TechnikaiFelhJelszo,
                            Alairokulcs = ceg.Alairokulcs,
                            Cserekulcs = ceg.Cserekulcs,
                            SzallitoNaplo = ceg.SzallitoNaplo,
                            SzallitokFokszam = ceg.SzallitokFokszam,
                            DevizasSzallitoNaplo = ceg.DevizasSzallitoNaplo,
                            BelfoldiDevizasSzallitokFokszam = ceg.BelfoldiDevizasSzallitokFokszam,
                            LevonhatoAfaFokszam = ceg.LevonhatoAfaFokszam,
                            KerekitesiKulonbozetFokszam = ceg.KerekitesiKulonbozetFokszam,
                            PenztarFokszam_BSz = ceg.PenztarFokszam_BSz,
                            AfaElszamolasMod = (AfaElszamolasMod)ceg.AfaElszamolasMod,
                            KpSzamlaKonyvelesMod = (KpSzamlaKonyvelesMod)ceg.KpSzamlaKonyvelesMod,
                            UtoljaraHasznaltBankImport = (BankImportFormatum)ceg.UtoljaraHasznaltBankImport,
                            UtoljaraHasznaltSzovegKepzesMod = (BankiSzovegKepzesMod)ceg.UtoljaraHasznaltSzovegKepzesMod,
                            HaviKivonatos = ceg.HaviKivonatos,
                            BankSorszamFeltoltese0kal = ceg.BankSorszamFeltoltese0kal,
                            BankSorszamHossza = ceg.BankSorszamHossza,
                            BankNumberFormat = (SorszamFormatumok)ceg.BankNumberFormat,
                            BankText = ceg.BankText,
                            BankNaplo = ceg.BankNaplo,
                            BankFokszam = ceg.BankFokszam,
                            VevoNaplo = ceg.VevoNaplo,
                            BelfoldiVevokFokszam = ceg.BelfoldiVevokFokszam,
                            PenztarNaplo = ceg.PenztarNaplo,
                            PenztarFokszam_KSz = ceg.PenztarFokszam_KSz,
                            Arbevetel27Fokszam = ceg.Arbevetel27Fokszam,
                            Arbevetel18Fokszam = ceg.Arbevetel18Fokszam,
                            Arbevetel5Fokszam = ceg.Arbevetel5Fokszam,
                            Arbevetel0Fokszam = ceg.Arbevetel0Fokszam,
                            Afa27Fokszam = ceg.Afa27Fokszam,
                            Afa18Fokszam = ceg.Afa18Fokszam,
                            Afa5Fokszam = ceg.Afa5Fokszam,
                            Afagyujto27Kod = ceg.Afagyujto27Kod,
                            Afagyujto18Kod = ceg.Afagyujto18Kod,
                            Afagyujto5Kod = ceg.Afagyujto5Kod,
                            Afagyujto0Kod = ceg.Afagyujto0Kod,
                            ElolegAfagyujto27Kod = ceg.ElolegAfagyujto27Kod,
                            ElolegAfagyujto18Kod = ceg.ElolegAfagyujto18Kod,
                            ElolegAfagyujto5Kod = ceg.ElolegAfagyujto5Kod,
                            ElolegAfagyujto0Kod = ceg.ElolegAfagyujto0Kod,
                            Gyujto27 = ceg.Gyujto27,
                            Gyujto18 = ceg.Gyujto18,
                            Gyujto5 = ceg.Gyujto5,
                            Gyujto0 = ceg.Gyujto0,
                            AfaFokszam = ceg.AfaFokszam,
                            InkasszoArbevetelFokszam = ceg.InkasszoArbevetelFokszam,
                            AtutalasArbevetelFokszam = ceg.AtutalasArbevetelFokszam,
                            CsekkArbevetelFokszam = ceg.CsekkArbevetelFokszam,
                            KeszpenzArbevetelFokszam = ceg.KeszpenzArbevetelFokszam,
                            UtanvetArbevetelFokszam = ceg.UtanvetArbevetelFokszam,
                            HitelkartyaArbevetelFokszam = ceg.HitelkartyaArbevetelFokszam,
                            KompenzacioArbevetelFokszam = ceg.KompenzacioArbevetelFokszam,
                            EgyebArbevetelFokszam = ceg.EgyebArbevetelFokszam,
                            BankkartyaArbevetelFokszam = ceg.BankkartyaArbevetelFokszam,
                            HalasztottKpArbevetelFokszam = ceg.HalasztottKpArbevetelFokszam,
                            PayPalArbevetelFokszam = ceg.PayPalArbevetelFokszam,
                            SzepKartyaArbevetelFokszam = ceg.SzepKartyaArbevetelFokszam,
                            UtalvanyArbevetelFokszam = ceg.UtalvanyArbevetelFokszam,
                            BarionArbevetelFokszam = ceg.BarionArbevetelFokszam,
                            BarterArbevetelFokszam = ceg.BarterArbevetelFokszam,
                            KerekitesNyeresegFokszam = ceg.KerekitesNyeresegFokszam,
                            KerekitesVesztesegFokszam = ceg.KerekitesVesztesegFokszam,
                            ElolegFokszam = ceg.ElolegFokszam,
                            Eloleg27Fokszam = ceg.Eloleg27Fokszam,
                            Eloleg18Fokszam = ceg.Eloleg18Fokszam,
                            Eloleg5Fokszam = ceg.Eloleg5Fokszam,
                            Eloleg0Fokszam = ceg.Eloleg0Fokszam,
                            KulfoldiVevoNaplo = ceg.KulfoldiVevoNaplo,
                            BelfoldiVevokDevizabanFokszam = ceg.BelfoldiVevokDevizabanFokszam,
                            KulfoldiVevokForintbanFokszam = ceg.KulfoldiVevokForintbanFokszam,
                            KulfoldiVevokDevizabanFokszam = ceg.KulfoldiVevokDevizabanFokszam,
                            BelfoldiErtekesitesNettoArbevetele27Fokszam = ceg.BelfoldiErtekesitesNettoArbevetele27Fokszam,
                            BelfoldiErtekesitesNettoArbevetele18Fokszam = ceg.BelfoldiErtekesitesNettoArbevetele18Fokszam,
                            BelfoldiErtekesitesNettoArbevetele5Fokszam = ceg.BelfoldiErtekesitesNettoArbevetele5Fokszam,
                            BelfoldiErtekesitesNettoArbevetele0Fokszam = ceg.BelfoldiErtekesitesNettoArbevetele0Fokszam,
                            FizetendoAfaFokszam = ceg.FizetendoAfaFokszam,
                            EUErtekesitesNettoArbevetelFokszam = ceg.EUErtekesitesNettoArbevetelFokszam,
                            EUSzolgaltatasNyujtasNettoArbevetelFokszam = ceg.EUSzolgaltatasNyujtasNettoArbevetelFokszam,
                            ExportErtekesitesNettoArbevetelFokszam = ceg.ExportErtekesitesNettoArbevetelFokszam,
                            ExportSzolgaltatasNyujtasNettoArbevetelFokszam = ceg.ExportSzolgaltatasNyujtasNettoArbevetelFokszam,
                            BelfoldiErtekesitesbolKapottElolegek27Fokszam = ceg.BelfoldiErtekesitesbolKapottElolegek27Fokszam,
                            BelfoldiErtekesitesbolKapottElolegek18Fokszam = ceg.BelfoldiErtekesitesbolKapottElolegek18Fokszam,
                            BelfoldiErtekesitesbolKapottElolegek5Fokszam = ceg.BelfoldiErtekesitesbolKapottElolegek5Fokszam,
                            BelfoldiErtekesitesbolKapottElolegek0Fokszam = ceg.BelfoldiErtekesitesbolKapottElolegek0Fokszam,
                            EUErtekesitesbolKapottElolegekFokszam = ceg.EUErtekesitesbolKapottElolegekFokszam,
                            EUSzolgaltatasNyujtasbolKapottElolegekFokszam = ceg.EUSzolgaltatasNyujtasbolKapottElolegekFokszam,
                            ExportErtekesitesbolKapottElolegekFokszam = ceg.ExportErtekesitesbolKapottElolegekFokszam,
                            ExportSzolgaltatasNyujtasbolKapottElolegekFokszam = ceg.ExportSzolgaltatasNyujtasbolKapottElolegekFokszam,
                            EUErtekesitesArbevetelGyujto = ceg.EUErtekesitesArbevetelGyujto,
                            EUSzolgaltatasNyujtasArbevetelGyujto = ceg.EUSzolgaltatasNyujtasArbevetelGyujto,
                            ExportErtekesitesArbevetelGyujto = ceg.ExportErtekesitesArbevetelGyujto,
                            ExportSzolgaltatasNyujtasArbevetelGyujto = ceg.ExportSzolgaltatasNyujtasArbevetelGyujto,
                            BelfoldiErtekesites27ArbevetelGyujto = ceg.BelfoldiErtekesites27ArbevetelGyujto,
                            BelfoldiErtekesites18ArbevetelGyujto = ceg.BelfoldiErtekesites18ArbevetelGyujto,
                            BelfoldiErtekesites5ArbevetelGyujto = ceg.BelfoldiErtekesites5ArbevetelGyujto,
                            BelfoldiErtekesites0ArbevetelGyujto = ceg.BelfoldiErtekesites0ArbevetelGyujto,
                            EUErtekesitesAfaGyujtoKod = ceg.EUErtekesitesAfaGyujtoKod,
                            EUSzolgaltatasNyujtasAfaGyujtoKod = ceg.EUSzolgaltatasNyujtasAfaGyujtoKod,
                            ExportErtekesitesAfaGyujtoKod = ceg.ExportErtekesitesAfaGyujtoKod,
                            ExportSzolgaltatasNyujtasAfaGyujtoKod = ceg.ExportSzolgaltatasNyujtasAfaGyujtoKod,
                            EUSzolgaltatasNyujtasElolegAfaGyujtoKod = ceg.EUSzolgaltatasNyujtasElolegAfaGyujtoKod,
                            ExportErtekesitesElolegAfaGyujtoKod = ceg.ExportErtekesitesElolegAfaGyujtoKod,
                            ExportSzolgaltatasNyujtasElolegAfagyGyujtoKod = ceg.ExportSzolgaltatasNyujtasElolegAfagyGyujtoKod,
                            BelfoldiErtekesites27AfaGyujtoKod = ceg.BelfoldiErtekesites27AfaGyujtoKod,
                            BelfoldiErtekesites18AfaGyujtoKod = ceg.BelfoldiErtekesites18AfaGyujtoKod,
                            BelfoldiErtekesites5AfaGyujtoKod = ceg.BelfoldiErtekesites5AfaGyujtoKod,
                            BelfoldiErtekesites0AfaGyujtoKod = ceg.BelfoldiErtekesites0AfaGyujtoKod,
                            BelfoldiErtekesites27ElolegAfaGyujtoKod = ceg.BelfoldiErtekesites27ElolegAfaGyujtoKod,
                            BelfoldiErtekesites18ElolegAfaGyujtoKod = ceg.BelfoldiErtekesites18ElolegAfaGyujtoKod,
                            BelfoldiErtekesites5ElolegAfaGyujtoKod = ceg.BelfoldiErtekesites5ElolegAfaGyujtoKod,
                            BelfoldiErtekesites0ElolegAfaGyujtoKod = ceg.BelfoldiErtekesites0ElolegAfaGyujtoKod,
                            PenzforgalmiAfa = ceg.PenzforgalmiAfa,
                            AlanyiAdomentes = ceg.AlanyiAdomentes,
                            Ptgszlah = (Ptgszlah)ceg.Ptgszlah,
                            FeladasPenztarba = ceg.FeladasPenztarba,
                            ArbevetelBontosanakModja = (ArbevetelBontosanakModja)ceg.ArbevetelBontosanakModja,
                            Afaaranyositas = ceg.Afaaranyositas,
                            Iranyitoszam = ceg.Iranyitoszam,
                            Telepules = ceg.Telepules,
                            KozteruletNeve = ceg.KozteruletNeve,
                            KozteruletJellege = ceg.KozteruletJellege,
                            Hazszam = ceg.Hazszam,
                            Epulet = ceg.Epulet,
                            Lepcsohaz = ceg.Lepcsohaz,
                            Emelet = ceg.Emelet,
                            Ajto = ceg.Ajto,
                            KonyvelesFeladasMod = (KonyvelesFeladasMod)ceg.KonyvelesFeladasMod,
                            AutomataBejovoSzamlaLetoltes = ceg.AutomataBejovoSzamlaLetoltes,
                            AutomataKimenoSzamlaLetoltes = ceg.AutomataKimenoSzamlaLetoltes,
                            AutomataPenztargepAdatLetoltes = ceg.AutomataPenztargepAdatLetoltes,
                            PenzugyiTeljesitesekFeladasa = ceg.PenzugyiTeljesitesekFeladasa,
                            TevesUtalas = ceg.TevesUtalas,
                            _0SzazalekosAfaKulcsKod = ceg._0SzazalekosAfaKulcsKod,
                            AtvettVevoEsArbevetelFokonyviSzamlakHasznalata = ceg.AtvettVevoEsArbevetelFokonyviSzamlakHasznalata,
                            AfaMentesTetelekAfaParamterekNelkulKonyvelese = ceg.AfaMentesTetelekAfaParamterekNelkulKonyvelese,
                        };

                        // Bank rules are copied without their keys and reach the database by being
                        // added to the new company's collection. Their enums also cross over by
                        // numeric value.
                        foreach (var bankiFeltetel in ceg.BankiFeltetelek)
                        {
                            ujCeg.BankiFeltetelek.Add(new Data.Entities.BankiFeltetel
                            {
                                ColumnType = (BankiFeltetelOszlopTipus)bankiFeltetel.ColumnType,
                                Action = (MuveletTipus)bankiFeltetel.Action,
                                TransactionType = (TranzakcioTipus)bankiFeltetel.TransactionType,
                                Value = bankiFeltetel.Value,
                                LedgerAccount = bankiFeltetel.LedgerAccount,
                                ReplacementText = bankiFeltetel.ReplacementText,
                                Partnerkod = bankiFeltetel.Partnerkod
                            });
                        }

                        // Each register record is copied field by field, except
                        // ArbevetelNapilapFokszam. That field is not read from the source and is
                        // set to the fixed value "911" on every copied record.
                        foreach (var penztarGepTorzs in ceg.PenztargepTorzsek)
                        {
                            ujCeg.PenztargepTorzsek.Add(new Data.Entities.PenztargepTorzs
                            {
                                ApSzam = penztarGepTorzs.ApSzam,
                                Naplo = penztarGepTorzs.Naplo,
                                PenztarFokszam = penztarGepTorzs.PenztarFokszam,
                                BankkartyaFokszam = penztarGepTorzs.BankkartyaFokszam,
                                UtalvanyFokszam = penztarGepTorzs.UtalvanyFokszam,
                                EgyebFokszam = penztarGepTorzs.EgyebFokszam,
                                KerekitesVesztesegFokszam = penztarGepTorzs.KerekitesVesztesegFokszam,
                                KerekitesNyeresegFokszam = penztarGepTorzs.KerekitesNyeresegFokszam,
                                Arbevetel5Fokszam = penztarGepTorzs.Arbevetel5Fokszam,
                                Afa5Fokszam = penztarGepTorzs.Afa5Fokszam,
                                Arbevetel18Fokszam = penztarGepTorzs.Arbevetel18Fokszam,
                                Afa18Fokszam = penztarGepTorzs.Afa18Fokszam,
                                Arbevetel27Fokszam = penztarGepTorzs.Arbevetel27Fokszam,
                                Afak27Fokszam = penztarGepTorzs.Afak27Fokszam,
                                ArbevetelAjtFokszam = penztarGepTorzs.ArbevetelAjtFokszam,
                                ArbevetelTamFokszam = penztarGepTorzs.ArbevetelTamFokszam,
                                Gyujto = penztarGepTorzs.Gyujto,
                                SzepKartyaFokszam = penztarGepTorzs.SzepKartyaFokszam,
                                AjandekutalvanyFokszam = penztarGepTorzs.AjandekutalvanyFokszam,
                                HusegkartyaFokszam = penztarGepTorzs.HusegkartyaFokszam,
                                SmartcardFokszam = penztarGepTorzs.SmartcardFokszam,
                                GongyolegjegyFokszam = penztarGepTorzs.GongyolegjegyFokszam,
                                KuponFokszam = penztarGepTorzs.KuponFokszam,
                                Hely = penztarGepTorzs.Hely,
                                ValutaFokszam = penztarGepTorzs.ValutaFokszam,
                                VisszaruGongyolegSztorno05Fokszam = penztarGepTorzs.VisszaruGongyolegSztorno05Fokszam,
                                VisszaruGongyolegSztorno18Fokszam = penztarGepTorzs.VisszaruGongyolegSztorno18Fokszam,
                                VisszaruGongyolegSztorno27Fokszam = penztarGepTorzs.VisszaruGongyolegSztorno27Fokszam,
                                VisszaruGongyolegSztornoAjtFokszam = penztarGepTorzs.VisszaruGongyolegSztornoAjtFokszam,
                                VisszaruGongyolegSztornoTamFokszam = penztarGepTorzs.VisszaruGongyolegSztornoTamFokszam,
                                ArbevetelNapilapFokszam = "911"
                            });
                        }

                        foreach (var opg in ceg.OpgAdatok)
                        {
                            // Records whose Idopont falls before the cutoff in this comparison are
                            // skipped without a report line. A record at exactly the cutoff moment
                            // is kept, because the test is a strict less-than.
                            if (opg.Idopont < new DateTime(2026, 1, 1)) continue;

                            // Kept records carry every listed field across unchanged, Feladva
                            // included, so it keeps its previous-year value.
                            ujCeg.OpgAdatok.Add(new Data.Entities.OpgAdat
                            {
                                ApSzam = opg.ApSzam,
                                ZarasSorszam = opg.ZarasSorszam,
                                Idopont = opg.Idopont,
                                NapiForgalom = opg.NapiForgalom,
                                Arbevetel05 = opg.Arbevetel05,
                                Arbevetel18 = opg.Arbevetel18,
                                Arbevetel27 = opg.Arbevetel27,
                                ArbevetelAjt = opg.ArbevetelAjt,
                                ArbevetelTam = opg.ArbevetelTam,
                                Keszpenz = opg.Keszpenz,
                                Bankkartya = opg.Bankkartya,
                                Ajandekutalvany = opg.Ajandekutalvany,
                                SzepKartya = opg.SzepKartya,
                                Husegkartya = opg.Husegkartya,
                                Smartcard = opg.Smartcard,
                                Gongyolegjegy = opg.Gongyolegjegy,
                                Kupon = opg.Kupon,
                                Egyeb = opg.Egyeb,
                                Feladva = opg.Feladva,
                                Valuta = opg.Valuta,
                                Visszaru05 = opg.Visszaru05,
                                Visszaru18 = opg.Visszaru18,
                                Visszaru27 = opg.Visszaru27,
                                VisszaruAjt = opg.VisszaruAjt,
                                VisszaruTam = opg.VisszaruTam,
                                Gongyoleg05 = opg.Gongyoleg05,
                                Gongyoleg18 = opg.Gongyoleg18,
                                Gongyoleg27 = opg.Gongyoleg27,
                                GongyolegAjt = opg.GongyolegAjt,
                                GongyolegTam = opg.GongyolegTam,
                                Sztorno05 = opg.Sztorno05,
                                Sztorno18 = opg.Sztorno18,
                                Sztorno27 = opg.Sztorno27,
                                SztornoAjt = opg.SztornoAjt,
                                SztornoTam = opg.SztornoTam
                            });
                        }

                        Data.KonverterDbContext.GetDb().Cegek.Add(ujCeg);
                        // Each company is committed by its own SaveChanges call rather than in one
                        // batch at the end. If a later company fails, the ones before it stay
                        // saved, the failed one gets no success line, and the exception leaves the
                        // method after Reset.
                        Data.KonverterDbContext.GetDb().SaveChanges();

                        AtveteliRiport += $"A(z) {ceg.Id} cég átvétele sikeresen megtörént.\n";
                    }
                }
            }
            finally
            {
                Konverter.Data.KonverterDbContext.Reset();
            }
        }

        /// <summary>
        /// Picks a font size from the screen width in pixels using two thresholds. For example,
        /// 2560 gives Nagy, and 1920 gives Kozepes because the first test is strictly greater. 1441
        /// also gives Kozepes, while 1440, zero or a negative width give Normal.
        /// </summary>
        public Betumeret AjanlottBetumeretMeghatarozasa(int kepernyoSzelessegPixelben)
        {
            if (kepernyoSzelessegPixelben > 1920)
            {
                return Betumeret.Nagy;
            }
            else if (kepernyoSzelessegPixelben > 1440 && kepernyoSzelessegPixelben <= 1920)
            {
                return Betumeret.Kozepes;
            }
            else
            {
                return Betumeret.Normal;
            }
        }

        /// <summary>
        /// A null or empty path means no backup folder is set and counts as valid. Otherwise the
        /// answer is Directory.Exists, which is false for a path naming a file and for one that
        /// cannot be checked.
        /// </summary>
        public bool BiztonsagiMentesMappajaLetezik(string path)
        {
            if (String.IsNullOrEmpty(path)) return true;
            return Directory.Exists(path);
        }

        /// <summary>
        /// All five values are assigned first and then persisted with a single Save call. Betumeret
        /// is stored as its short value, which the Betumeret getter casts back. This method does
        /// not call UpdateFontSize.
        /// </summary>
        public void BeallitasokMentese(bool frissitesEllenorzese, Betumeret betumeret, string biztonsagiMentesHelye, bool automataKerdesProgramIndulasakor, bool atlepettJelolesAnalitikaban)
        {
            Settings.Default.FrissitesEllenorzese = frissitesEllenorzese;
            Settings.Default.Betumeret = (short)betumeret;
            Settings.Default.BiztonsagiMentesHelye = biztonsagiMentesHelye;
            Settings.Default.AutomataLetoltesProgramIndulaskor = automataKerdesProgramIndulasakor;
            Settings.Default.AtlepettJelolesAnalitikaban = atlepettJelolesAnalitikaban;
            Settings.Default.Save();
        }

        /// <summary>
        /// Only forwards to GlobalSettings.FrissitBetumeret; it neither reads nor writes anything
        /// in this class.
        /// </summary>
        public void UpdateFontSize()
        {
            GlobalSettings.FrissitBetumeret();
        }

        /// <summary>
        /// Returns the stored database location, or an empty string when that setting is null,
        /// empty or only whitespace, so callers never receive null. For example, a value of "   "
        /// returns "".
        /// </summary>
        public string AdatbazisAllomanyHelye()
        {
            if (!String.IsNullOrWhiteSpace(Properties.Settings.Default.AdatbazisAllomanyHelye))
            {
                return Properties.Settings.Default.AdatbazisAllomanyHelye;
            }
            return "";
        }
    }
}
