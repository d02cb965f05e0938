using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Konverter.Data;
using Xunit;

namespace Konverter.Tests.Data
{
    /// <summary>
    /// Tests that use the shared KonverterDbContext join this collection, so they never run at
    /// the same time.
    /// </summary>
    [CollectionDefinition("Adatbazis", DisableParallelization = true)]
    public class AdatbazisGyujtemeny
    {
    }

    public static class TesztAdatbazis
    {
        /// <summary>
        /// Creates an empty database in the temp folder from the shipped src/Data/Konverter.sql and
        /// points the shared context at it. Returns the file's path.
        /// </summary>
        public static string Letrehoz()
        {
            string utvonal = Path.Combine(Path.GetTempPath(), "konverter_teszt_" + Guid.NewGuid().ToString("N") + ".sdf");
            using (var kapcsolat = new SQLiteConnection("Data Source=" + utvonal))
            using (var parancs = kapcsolat.CreateCommand())
            {
                kapcsolat.Open();
                parancs.CommandText = File.ReadAllText(SemaFajl());
                parancs.ExecuteNonQuery();
            }
            KonverterDbContext.Bezar();
            KonverterDbContext.AdatbazisAllomanyHelye = utvonal;
            return utvonal;
        }

        /// <summary>
        /// Gives every string property a value, so the required columns are filled.
        /// </summary>
        public static T Kitolt<T>(T elem)
        {
            foreach (var p in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite))
                p.SetValue(elem, "1");
            return elem;
        }

        private static string SemaFajl()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string fajl = Path.Combine(dir.FullName, "src", "Data", "Konverter.sql");
                if (File.Exists(fajl))
                    return fajl;
            }
            throw new FileNotFoundException("src/Data/Konverter.sql");
        }
    }
}
