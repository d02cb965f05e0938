/*
 * Thin pass-through to System.IO and System.IO.Compression, letting callers depend on
 * IFileOperationWrapper instead of the static APIs.
 */
using System.IO;
using System.IO.Compression;

namespace Konverter.Core.Services
{
    public class FileOperationWrapper : IFileOperationWrapper
    {
        public DirectoryInfo CreateDirectory(string path) => Directory.CreateDirectory(path);

        public void CreateZipFileFromDirectory(string sourceDirectoryName, string destinationArchiveFileName)
        {
            // ZipFile.CreateFromDirectory throws IOException when the archive file already exists.
            ZipFile.CreateFromDirectory(sourceDirectoryName, destinationArchiveFileName);
        }

        public void WriteAllTextToFile(string path, string contents) => File.WriteAllText(path, contents);

        public bool FileExists(string path) => File.Exists(path);

        public void AddFileToZip(string archiveFileName, string sourceFileName, string entryName)
        {
            // Update mode opens the existing archive; disposing it at the end of the using block
            // writes the new entry out.
            using (ZipArchive archive = ZipFile.Open(archiveFileName, ZipArchiveMode.Update))
            {
                archive.CreateEntryFromFile(sourceFileName, entryName);
            }
        }
    }
}
