/*
 * Makes a backup in one call: Futtat checks that the company's bookkeeping folder exists, builds a
 * timestamped name in the target folder, zips the folder, writes an info text beside the archive
 * and then adds that same text into the zip. File work goes through the injected
 * IFileOperationWrapper, while the source check calls Directory.Exists directly. Company, year and
 * version are fixed at construction.
 */
using System;
using System.IO;
using Konverter.Core.Exceptions;
using Konverter.Core.Services.Interfaces;
using Konverter.Data.Entities;

namespace Konverter.Core.Services
{
    /// <summary>
    /// Zips the company's bookkeeping folder into the backup folder, with an info text beside the
    /// archive and inside it.
    /// </summary>
    public class BackupService : IBackupService
    {
        private readonly IFileOperationWrapper _fajlMuveletek;
        private readonly Ceg _ceg;
        private readonly int _konyvelesiEv;
        private readonly string _verzioszam;

        public BackupService(IFileOperationWrapper fajlMuveletek, Ceg ceg, int konyvelesiEv, string verzioszam)
        {
            _fajlMuveletek = fajlMuveletek;
            _ceg = ceg;
            _konyvelesiEv = konyvelesiEv;
            _verzioszam = verzioszam;
        }

        /// <summary>
        /// Returns the paths of the archive and of the info text. Every failure is a
        /// BackupErrorException.
        /// </summary>
        public string[] Futtat(string path)
        {
            string forras = _ceg.KonyvelesiAllomanyEleresiUtvonala;
            // The source is checked before the target folder is created, so a missing or blank
            // path fails without touching the backup folder.
            if (string.IsNullOrWhiteSpace(forras) || !Directory.Exists(forras))
            {
                throw new BackupErrorException($"A cég könyvelési állományának mappája nem található: {forras}");
            }

            try
            {
                _fajlMuveletek.CreateDirectory(path);
                // The name has second resolution, so two runs within the same second produce the
                // same name, which the FileExists check below rejects.
                string nev = Path.Combine(path, $"{_ceg.Id}_{_konyvelesiEv}_{DateTime.Now:yyyyMMdd_HHmmss}");
                string zip = nev + ".zip";
                string info = nev + ".txt";
                if (_fajlMuveletek.FileExists(zip))
                {
                    throw new BackupErrorException($"A mentés már létezik: {zip}");
                }

                _fajlMuveletek.CreateZipFileFromDirectory(forras, zip);
                _fajlMuveletek.WriteAllTextToFile(info,
                    $"Cég: {_ceg.Id} - {_ceg.Nev}\r\nAdószám: {_ceg.Adoszam}\r\nKönyvelési év: {_konyvelesiEv}\r\n" +
                    $"Mentett mappa: {forras}\r\nMentés időpontja: {DateTime.Now}\r\nGép: {Environment.MachineName}\r\nKonverter verzió: {_verzioszam}\r\n");
                // The info text is written to disk first because AddFileToZip copies from a file
                // path; the file also stays beside the archive.
                _fajlMuveletek.AddFileToZip(zip, info, "mentes_info.txt");
                return new[] { zip, info };
            }
            catch (Exception hiba) when (!(hiba is BackupErrorException))
            {
                // Any other failure, such as an IO error, is wrapped with the original as inner
                // exception; the filter lets BackupErrorException pass through unwrapped.
                throw new BackupErrorException(hiba.Message, hiba);
            }
        }
    }
}
