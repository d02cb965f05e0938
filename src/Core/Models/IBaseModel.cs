/*
 * Single-method contract for models that write a backup to a given path.
 */
namespace Konverter.Core.Models
{
    public interface IBaseModel
    {
        void Backup(string backupPath);
    }
}
