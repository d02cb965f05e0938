using Konverter.Core.Services.Interfaces;

namespace Konverter.Core.Services
{
    public class SettingsService : ISettingsService
    {
        // One copy for every presenter factory, so a saved change is seen by all of them.
        private static readonly IBeallitasokManager _beallitasokManager = new BeallitasokManager(new SegedprogramokService().BallitasokJsonEleresiUtvonala());

        public bool AdatvedelmiTajekoztatoElfogadva
        {
            get => _beallitasokManager.Beallitasok.AdatvedelmiTajekotatoElfogadva;
            set => _beallitasokManager.Beallitasok.AdatvedelmiTajekotatoElfogadva = value;
        }

        public void Mentes() => _beallitasokManager.BeallitasokMentese();
    }
}
