/*
 * Read-only program facts, including release year, version string, restricted mode and the
 * selected accounting year, which is returned as a string.
 */
using System.Security.Cryptography;

namespace Konverter.Core.Services.Interfaces
{
    public interface IProgramInfoService
    {
        int ProgramKiadasEv { get; }
        string ProgramVerzioszam { get; }
        string ProgramTulajdonosAdotorzsszama { get; }
        bool KorlatozottMod { get; }
        bool LokalisBelnoLinHuHasznalata { get; }
        bool LokalisFSManagerHuHasznalata { get; }
        string KivasztottKonyvelesiEv { get; }
    }
}
