/*
 * Reports the OS version, machine name, user name and primary screen size, reading Environment and
 * Screen afresh on each property access.
 */
using System;
using System.Windows.Forms;
using Konverter.Core.Services.Interfaces;

namespace Konverter.Core.Services
{
    public class RendszerInfoService : IRendszerInfoService
    {
        public string OsVerzio => Environment.OSVersion.VersionString;
        public string Gepnev => Environment.MachineName;
        public string OsFelhasznalonev => Environment.UserName;
        /// <summary>
        /// Width then height, e.g. "1920x1080".
        /// </summary>
        public string KijelzoMeret => $"{Screen.PrimaryScreen.Bounds.Width}x{Screen.PrimaryScreen.Bounds.Height}";
    }
}
