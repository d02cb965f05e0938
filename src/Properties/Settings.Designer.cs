namespace Konverter.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("%HOME%/.local/share/ElviTo/Konverter2026/KonverterDb.sdf")]
        public string AdatbazisAllomanyHelye
        {
            get
            {
                return global::System.Environment.ExpandEnvironmentVariables(((string)(this["AdatbazisAllomanyHelye"])));
            }
            set
            {
                this["AdatbazisAllomanyHelye"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("%HOME%/.local/share/ElviTo/Konverter2026/Mentes")]
        public string BiztonsagiMentesHelye
        {
            get
            {
                return global::System.Environment.ExpandEnvironmentVariables(((string)(this["BiztonsagiMentesHelye"])));
            }
            set
            {
                this["BiztonsagiMentesHelye"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FrissitesEllenorzese
        {
            get
            {
                return ((bool)(this["FrissitesEllenorzese"]));
            }
            set
            {
                this["FrissitesEllenorzese"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public short Betumeret
        {
            get
            {
                return ((short)(this["Betumeret"]));
            }
            set
            {
                this["Betumeret"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutomataLetoltesProgramIndulaskor
        {
            get
            {
                return ((bool)(this["AutomataLetoltesProgramIndulaskor"]));
            }
            set
            {
                this["AutomataLetoltesProgramIndulaskor"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AtlepettJelolesAnalitikaban
        {
            get
            {
                return ((bool)(this["AtlepettJelolesAnalitikaban"]));
            }
            set
            {
                this["AtlepettJelolesAnalitikaban"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ValtozasokMegjelenitese
        {
            get
            {
                return ((bool)(this["ValtozasokMegjelenitese"]));
            }
            set
            {
                this["ValtozasokMegjelenitese"] = value;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8383/")]
        public string NavOnlineSzamlaCim
        {
            get
            {
                return ((string)(this["NavOnlineSzamlaCim"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8383/")]
        public string NavOnlineSzamlaTesztCim
        {
            get
            {
                return ((string)(this["NavOnlineSzamlaTesztCim"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8384")]
        public string BelnoLinCim
        {
            get
            {
                return ((string)(this["BelnoLinCim"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8384")]
        public string BelnoLinLokalisCim
        {
            get
            {
                return ((string)(this["BelnoLinLokalisCim"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string BelnoLinApiKulcs
        {
            get
            {
                return ((string)(this["BelnoLinApiKulcs"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8384")]
        public string FSManagerCim
        {
            get
            {
                return ((string)(this["FSManagerCim"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8384")]
        public string FSManagerLokalisCim
        {
            get
            {
                return ((string)(this["FSManagerLokalisCim"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://elvito.hu/konverter_kezelesi_leiras")]
        public string KezelesiLeirasCim
        {
            get
            {
                return ((string)(this["KezelesiLeirasCim"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://elvito.example/konverter_kezelesi_leiras")]
        public string KezelesiLeirasTartalekCim
        {
            get
            {
                return ((string)(this["KezelesiLeirasTartalekCim"]));
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8093/queryCashRegisterFile/v1/")]
        public string OpfSzolgaltatasCime
        {
            get
            {
                return ((string)(this["OpfSzolgaltatasCime"]));
            }
            set
            {
                this["OpfSzolgaltatasCime"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8093/queryCashRegisterFile/v1/")]
        public string OpfTesztSzolgaltatasCime
        {
            get
            {
                return ((string)(this["OpfTesztSzolgaltatasCime"]));
            }
            set
            {
                this["OpfTesztSzolgaltatasCime"] = value;
            }
        }

        // new settings above
    }
}
