using Konverter.Properties;

namespace Konverter.Common
{
    /// <summary>
    /// Addresses of the user manual (settings).
    /// </summary>
    public static class Allandok
    {
        public static string KezelesiLeirasLink => Settings.Default.KezelesiLeirasCim;
        public static string KezelesiLeirasTartalekLink => Settings.Default.KezelesiLeirasTartalekCim;
    }
}
