using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;
using Konverter.Common;
using Konverter.Core;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace Konverter
{
    public static class Program
    {
        public const string EV = "2026";
        /// <summary>
        /// Set by the licence check; without a valid activation code the program stays FREE.
        /// </summary>
        public static ProgramVerzio PROGRAM_VERZIO = ProgramVerzio.FREE;
        public static readonly Tulajdonos programTulajdonos = new Tulajdonos { Nev = "Demó", Adoszam = "" };
        public static readonly string verzioszam = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        public static string KivalasztottKonyvelesiEv = EV;
        public static bool TesztMod;
        public static bool KAPCSOLODAS_NAV_TESZT_RENDSZERHEZ;
        /// <summary>
        /// Shared client; its base address is the NAV Online Számla service (absolute addresses go elsewhere).
        /// </summary>
        public static readonly HttpClient HttpClient = new HttpClient { BaseAddress = new System.Uri(KAPCSOLODAS_NAV_TESZT_RENDSZERHEZ ? Properties.Settings.Default.NavOnlineSzamlaTesztCim : Properties.Settings.Default.NavOnlineSzamlaCim) };
        /// <summary>
        /// Starting analytics serial numbers when the bookkeeping program's serial table gives none.
        /// </summary>
        public const decimal ForintosAnalitikaKezdoSorszam = 1;
        public const decimal DevizasAnalitikaKezdoSorszam = 1;
        /// <summary>
        /// The running main window; screens use it as their MDI parent.
        /// </summary>
        public static KonverterForm FoForm;

        [STAThread]
        static void Main()
        {
            var layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
            layout.ActivateOptions();
            var appender = new RollingFileAppender
            {
                File = Path.Combine(Segedprogramok.GetWorkFolderPath(), "konverter.log"),
                AppendToFile = true,
                MaximumFileSize = "5MB",
                MaxSizeRollBackups = 5,
                Layout = layout
            };
            appender.ActivateOptions();
            BasicConfigurator.Configure(appender);
            log4net.LogManager.GetLogger(typeof(Program)).Info("===== Program indítása =====");

            // Without a valid activation code (none exists for this machine) the program stays FREE.
            if (File.Exists(Util.CreateFsDatPath()))
            {
                Segedprogramok.CheckActivationCode(File.ReadAllText(Util.CreateFsDatPath()).Trim());
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            FoForm = new KonverterForm();
            Application.Run(FoForm);
        }

        /// <summary>
        /// Registered owner of the licence ("Demó" without one).
        /// </summary>
        public class Tulajdonos
        {
            public string Nev { get; set; }
            public string Adoszam { get; set; }
        }
    }
}
