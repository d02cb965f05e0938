/*
 * Backs up a company's books folder into a target folder and checks the two returned paths: a zip
 * holding the folder's files plus mentes_info.txt, and an info file naming the company. Once the
 * company code is changed away from the one the folder was created under, the same service
 * instance is expected to throw BackupErrorException.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Konverter.Core.Exceptions;
using Konverter.Core.Services;
using Konverter.Data;
using Konverter.Data.Entities;
using Xunit;

namespace Konverter.Tests.Core;

public class BackupServiceTests
{
    [Fact]
    public void MentesArchivumotKeszitEsHianyzoMappatJelez()
    {
        string gyoker = Path.Combine(Path.GetTempPath(), "konverter-backup-" + Path.GetRandomFileName());
        var ceg = new Ceg { Id = "001", Nev = "Teszt Kft.", Meghajto = gyoker, Konyveloprogram = CalsaVelAzonosito.Wujegyke, CegKodjaKonyvelesben = "ABC" };
        Directory.CreateDirectory(ceg.KonyvelesiAllomanyEleresiUtvonala);
        File.WriteAllText(Path.Combine(ceg.KonyvelesiAllomanyEleresiUtvonala, "naplo.dbf"), "adat");
        var service = new BackupService(new FileOperationWrapper(), ceg, 2026, "1.0");

        string[] eredmeny = service.Futtat(Path.Combine(gyoker, "mentes"));

        using (ZipArchive zip = ZipFile.OpenRead(eredmeny[0]))
        {
            Assert.Equal(new[] { "mentes_info.txt", "naplo.dbf" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
        }
        Assert.Contains("Teszt Kft.", File.ReadAllText(eredmeny[1]));

        ceg.CegKodjaKonyvelesben = "XYZ";
        Assert.Throws<BackupErrorException>(() => service.Futtat(Path.Combine(gyoker, "mentes")));
        Directory.Delete(gyoker, true);
    }
}
