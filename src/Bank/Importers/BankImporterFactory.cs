/*
 * Builds the statement importer for a chosen format. A switch over the format picks the matching
 * importer class and passes it the date range and the accounting program. Three formats whose
 * importers read several files get the whole file list, and every other format gets only the first
 * file. The format's encoding is copied onto the importer after it is built. A format without a
 * case raises NotSupportedException, so a new format needs both a case here and its own importer
 * class.
 */
using System;
using System.Collections.Generic;
using Konverter.Bank.Models;
using Konverter.Data;

namespace Konverter.Bank.Importers
{
    /// <summary>
    /// Picks the importer of the chosen format. Formats read from several files get every file,
    /// the others the first one; the chosen encoding is handed on to the importer.
    /// </summary>
    public class BankImporterFactory
    {
        /// <summary>
        /// At least one file is required: an empty list fails at fajlok[0] before the format is
        /// even looked at. The tol and ig dates are not checked here and reach the importer
        /// unchanged.
        /// </summary>
        public BankImporter BankImporterLetrehozasa(CalsaVelAzonosito konyveloprogram, BankImportTipus bankImportTipus, List<string> fajlok, DateTime tol, DateTime ig)
        {
            // The only file single-file importers see; any further files in the list are ignored
            // for those formats.
            string f = fajlok[0];
            // Used only by BudapestBankTerminalCsv, OberBankSta and TakarekbankNetbankStm, whose
            // importers take every file.
            string[] ff = fajlok.ToArray();
            BankImporter importer = bankImportTipus.ImportFormatum switch
            {
                BankImportFormatum.CibXls => new CibXlsImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.CibBusinessTerminalXls => new CibBusinessTerminalXlsImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.CibBusinessOnlineCsv => new CibBusinessOnlineCsvImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.BudapestBankCsv => new BudapestBankCsvImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.BudapestBankTerminalCsv => new BudapestBankTerminalCsvImporter(ff, tol, ig, konyveloprogram),
                BankImportFormatum.Erste1Csv => new Erste1CsvImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.Erste2Csv => new Erste2CsvImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.GranitBankXml => new GranitBankXmlImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.KinizsiBankCsv => new KinizsiBankCsvImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.KHEbankXls => new KHXlsImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.KHElectraCsv => new KHElectraCsvImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.MagnetBankXls => new MagnetXlsImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.MKBCsv => new MkbCsvImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.OberBankSta => new OberbankStaImporter(ff, tol, ig, konyveloprogram),
                BankImportFormatum.OFSZCsv => new OfszCsvImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.OTPDirektCsv => new OtpDirektXmlImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.OTPElectraXls => new OtpElectraXlsImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.PolgariBankXml => new PolgariBankXmlImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.RaiffeisenCsv => new RaiffeisenCsvImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.RaiffeisenElectraXml => new RaiffeisenXmlImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.TakarekbankNetbankStm => new TakarekbankStmImporter(ff, tol, ig, konyveloprogram),
                BankImportFormatum.UnicreditCam => new UniCreditCamImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.UnicreditSpectranetCsv => new UniCreditSpectraNetCsvImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.TransferwiseCsv => new TransferWiseImporter(f, tol, ig, konyveloprogram),
                BankImportFormatum.BarionCsv => new BarionImporter(f, tol, ig, konyveloprogram),
                // No reader and no file layout exists for the remaining formats.
                _ => throw new NotSupportedException($"A(z) {bankImportTipus.ImportFormatum} banki formátum beolvasása ebben a változatban nem érhető el.")
            };
            // Assigned after the constructor has run, so only reading done after this point can
            // use the chosen encoding; BankImportTipus supplies UTF-8 unless it was set otherwise.
            importer.KarakterKodolas = bankImportTipus.Karakterkodolas;
            return importer;
        }
    }
}
