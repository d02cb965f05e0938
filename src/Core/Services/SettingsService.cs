using Konverter.Core.Services.Interfaces;

namespace Konverter.Core.Services
{
    public class SettingsService : ISettingsService
    {
        private readonly IBeallitasokManager _beallitasokManager = new BeallitasokManager(new SegedprogramokService().BallitasokJsonEleresiUtvonala());

        public bool AdatvedelmiTajekoztatoElfogadva
        {
            get => _beallitasokManager.Beallitasok.AdatvedelmiTajekotatoElfogadva;
            set => _beallitasokManager.Beallitasok.AdatvedelmiTajekotatoElfogadva = value;
        }

        public void Mentes() => _beallitasokManager.BeallitasokMentese();
    }
}
