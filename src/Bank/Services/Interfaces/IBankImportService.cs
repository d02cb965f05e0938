/*
 * Declares file checking, importer creation with the same arguments as BankImporterFactory, and
 * conversion of invoice DTOs into Szamla lists.
 */
using System;
using System.Collections.Generic;
using Konverter.Bank.Dtos;
using Konverter.Bank.Importers;
using Konverter.Bank.Models;
using Konverter.Data;

namespace Konverter.Bank.Services.Interfaces
{
    public interface IBankImportService
    {
        bool FajlokEllenorzese(List<string> fajlok);
        IBankImporter ImporterLetrehozasa(CalsaVelAzonosito konyveloprogram, BankImportTipus bankImportTipus, List<string> fajlok, DateTime tol, DateTime ig);
        /// <summary>
        /// One flag applies to the whole list, so outgoing and incoming DTOs are converted in
        /// separate calls.
        /// </summary>
        List<Szamla> AtalakitSzamlaListTipusra(List<SzamlaDto> szamlaDtok, bool kimeno);
    }
}
