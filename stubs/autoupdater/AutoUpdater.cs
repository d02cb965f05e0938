// Stand-in for the Autoupdater.NET library (not served here): the members KonverterForm calls.
// Start really fetches the version file (<item><version/><url/><mandatory/></item>) and compares its
// version with the running program's; the result reaches CheckForUpdateEvent on the caller's thread.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;

namespace AutoUpdaterDotNET
{
    public delegate void CheckForUpdateEventHandler(UpdateInfoEventArgs args);

    public class Mandatory
    {
        public bool Value { get; set; }
    }

    public class UpdateInfoEventArgs : EventArgs
    {
        public Exception Error { get; set; }
        public bool IsUpdateAvailable { get; set; }
        public string CurrentVersion { get; set; }
        public Version InstalledVersion { get; set; }
        public Mandatory Mandatory { get; set; } = new Mandatory();
        public string DownloadURL { get; set; }
    }

    public static class AutoUpdater
    {
        public static event CheckForUpdateEventHandler CheckForUpdateEvent;

        public static bool RunUpdateAsAdmin { get; set; } = true;

        public static void Start(string appCastUrl)
        {
            var context = SynchronizationContext.Current;
            var installed = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
            new Thread(() =>
            {
                var args = new UpdateInfoEventArgs { InstalledVersion = installed };
                try
                {
                    string xml;
                    using (var client = new WebClient())
                        xml = client.DownloadString(appCastUrl);
                    var item = XDocument.Parse(xml).Root;
                    args.CurrentVersion = (string)item.Element("version");
                    args.DownloadURL = (string)item.Element("url");
                    args.Mandatory.Value = bool.TryParse((string)item.Element("mandatory"), out bool kotelezo) && kotelezo;
                    args.IsUpdateAvailable = Version.Parse(args.CurrentVersion) > installed;
                }
                catch (Exception ex)
                {
                    args.Error = ex;
                }
                // With no handler subscribed, the result is simply dropped, whereas
                // Autoupdater.NET then shows its own update dialog.
                if (context != null) context.Post(_ => CheckForUpdateEvent?.Invoke(args), null);
                else CheckForUpdateEvent?.Invoke(args);
            }) { IsBackground = true }.Start();
        }

        /// <summary>Downloads the installer named in the version file and starts it.</summary>
        public static bool DownloadUpdate(UpdateInfoEventArgs args)
        {
            // This downloads straight to the temp folder with no progress dialog, unlike
            // Autoupdater.NET, whose DownloadUpdate shows one and returns its outcome.
            string fajl = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(args.DownloadURL).LocalPath));
            using (var client = new WebClient())
                client.DownloadFile(args.DownloadURL, fajl);
            var inditas = new ProcessStartInfo(fajl) { UseShellExecute = true };
            if (RunUpdateAsAdmin) inditas.Verb = "runas";
            Process.Start(inditas);
            return true;
        }
    }
}
