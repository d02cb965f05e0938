/*
 * Runs a backup for a path and returns an array of strings.
 */
namespace Konverter.Core.Services.Interfaces
{
    public interface IBackupService
    {
        string[] Futtat(string path);
    }
}
