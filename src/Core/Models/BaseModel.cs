/*
 * Runs a backup for the company passed to the constructor, using the selected accounting year and
 * the program version, by building a BackupService and running it against the given path.
 */
namespace Konverter.Core.Models
{
    using Konverter.Core.Services;
    using Konverter.Data.Entities;
    using Konverter.Properties;
    
    public class BaseModel : IBaseModel
    {
        private readonly Ceg ceg;
        
        public BaseModel(Ceg ceg)
        {
            this.ceg = ceg;
        }

        public void Backup(string path)
        {
            var fileOperation = new FileOperationWrapper();
            // int.Parse throws if Program.KivalasztottKonyvelesiEv is not a whole number, and then
            // no backup service is created.
            var konyvelesiEv = int.Parse(Program.KivalasztottKonyvelesiEv);
            var backupService = new BackupService(fileOperation, ceg, konyvelesiEv, Program.verzioszam);
            backupService.Futtat(path);
        }
    }
}
