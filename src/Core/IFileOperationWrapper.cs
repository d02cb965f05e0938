/*
 * Puts directory creation, text writing, file existence checks and zip building behind one
 * interface, so callers avoid calling System.IO directly.
 */
using System.IO;

namespace Konverter.Core
{
    public interface IFileOperationWrapper
    {
        DirectoryInfo CreateDirectory(string path);
        void CreateZipFileFromDirectory(string sourceDirectoryName, string destinationArchiveFileName);
        void WriteAllTextToFile(string path, string contents);
        bool FileExists(string path);
        void AddFileToZip(string archiveFileName, string sourceFileName, string entryName);
    }
}
