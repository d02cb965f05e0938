/*
 * Supports bank statement import in three independent steps that share no state. It checks that
 * the chosen files exist and builds the importer for a bookkeeping program and import type. It
 * also turns invoice DTOs into Szamla objects, each carrying one financial settlement.
 */
using Konverter.Bank.Dtos;
using Konverter.Bank.Importers;
using Konverter.Bank.Models;
using Konverter.Bank.Services.Interfaces;
using Konverter.Core.Services.Interfaces;
using Konverter.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Konverter.Bank.Services
{
    public class BankImportService : IBankImportService
    {
        public bool FajlokEllenorzese(List<string> fajlok)
        {
            // Stops at the first missing path and returns false; an empty list returns true.
            foreach (var item in fajlok)
            {
                if(!File.Exists(item))
                    return false;
            }

            return true;
        }

        public IBankImporter ImporterLetrehozasa(CalsaVelAzonosito konyveloprogram, BankImportTipus bankImportTipus, List<string> fajlok, DateTime tol, DateTime ig)
        {
            BankImporterFactory bankImporterFactory = new BankImporterFactory();
            BankImporter importer = bankImporterFactory.BankImporterLetrehozasa(konyveloprogram, bankImportTipus, fajlok, tol, ig);
            // The item order comes from the import type and is applied after the factory has built
            // the importer.
            importer.TetelSorrend = bankImportTipus.TetelSorrend;

            // Demo mode is on for both the DEMO and STANDARD program versions, and off for any
            // other version.
            importer.DemoUzemmod = Program.PROGRAM_VERZIO == ProgramVerzio.DEMO || Program.PROGRAM_VERZIO == ProgramVerzio.STANDARD;

            return importer;
        }

        public List<Szamla> AtalakitSzamlaListTipusra(List<SzamlaDto> szamlaDtok, bool kimeno)
        {
            List<Szamla> szamlak = new List<Szamla>();

            foreach (SzamlaDto szamlaDto in szamlaDtok)
            {
                string szamlaszam = szamlaDto.Szamla;

                string sorszam;
                // For outgoing invoices Azon is the reference, falling back to the invoice number
                // when blank; incoming invoices use Szallszam with no fallback, so it may stay
                // empty (never null, as the invoice filter and the match score read it).
                if (kimeno)
                {
                    sorszam = szamlaDto.Azon;

                    if (string.IsNullOrWhiteSpace(sorszam))
                    {
                        sorszam = szamlaszam;
                    }
                }
                else
                {
                    sorszam = szamlaDto.Szallszam ?? string.Empty;
                }

                // Szamlaszam takes the reference chosen above, while Sorszam keeps the raw invoice
                // number. For an outgoing invoice with a blank Azon and Szamla "A-15", both end up
                // "A-15".
                Szamla szamla = new Szamla()
                {
                    KimenoSzamla = kimeno,
                    Szamlaszam = sorszam,
                    Cegnev = szamlaDto.Vsznev,
                    Osszeg = szamlaDto.Vegossz,
                    KibocsatasDatuma = szamlaDto.Kibdat,
                    FizetesiHatarido = szamlaDto.Esedat,
                    Sorszam = szamlaDto.Szamla,
                    Partnerkod = szamlaDto.Vsz,
                };

                // Each invoice starts with one settlement that holds the paid amount Fizossz and
                // is linked back to the invoice.
                szamla.PenzugyiTeljesitesek.Add(new PenzugyiTeljesites(szamla, szamlaDto.Fizossz));

                szamlak.Add(szamla);
            }
            return szamlak;
        }
    }
}
