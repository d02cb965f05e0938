/*
 * Exposes the loaded Beallitasok object and saves it on request.
 */
using Konverter.Core.Models;

namespace Konverter.Core.Services.Interfaces
{
    public interface IBeallitasokManager
    {
        Beallitasok Beallitasok { get; }
        void BeallitasokMentese();
    }
}
