using System.IO;
using Konverter.Core;

namespace Konverter.Common
{
    public static class Util
    {
        /// <summary>
        /// Path of the activation code file in the work folder; the same file the settings window
        /// deletes.
        /// </summary>
        public static string CreateFsDatPath() => Path.Combine(Segedprogramok.GetWorkFolderPath(), Configurations.LICENC_FILE_NAME);
    }
}
