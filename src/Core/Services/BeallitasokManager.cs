/*
 * Loads the settings once in the constructor and writes them back only when BeallitasokMentese is
 * called; the same instance is kept, so callers change it in place.
 */
using System.IO;
using Konverter.Core.Models;
using Konverter.Core.Services.Interfaces;
using Newtonsoft.Json;

namespace Konverter.Core.Services
{
    /// <summary>
    /// Keeps the Beallitasok object in a JSON file.
    /// </summary>
    public class BeallitasokManager : IBeallitasokManager
    {
        private readonly string _utvonal;

        public BeallitasokManager(string utvonal)
        {
            _utvonal = utvonal;
            // A missing file, or JSON that deserializes to null, yields fresh defaults.
            Beallitasok = File.Exists(utvonal) ? JsonConvert.DeserializeObject<Beallitasok>(File.ReadAllText(utvonal)) ?? new Beallitasok() : new Beallitasok();
        }

        public Beallitasok Beallitasok { get; }

        public void BeallitasokMentese()
        {
            // Creates the folder first so the first save works before it exists.
            Directory.CreateDirectory(Path.GetDirectoryName(_utvonal));
            File.WriteAllText(_utvonal, JsonConvert.SerializeObject(Beallitasok, Formatting.Indented));
        }
    }
}
