/*
 * Read-only system details, all returned as strings, KijelzoMeret included.
 */
using System.Management;

namespace Konverter.Core.Services.Interfaces
{
    public interface IRendszerInfoService
    {
        string OsVerzio { get; }
        string Gepnev { get; }
        string OsFelhasznalonev { get; }
        string KijelzoMeret { get; }
    }
}
