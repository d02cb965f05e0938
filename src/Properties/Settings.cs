namespace Konverter.Properties
{
    internal sealed partial class Settings
    {
        public override void Save()
        {
            // Mono writes the settings not assigned in this run as empty values; assigning each to itself keeps them.
            foreach (global::System.Configuration.SettingsProperty p in this.Properties) { this[p.Name] = this[p.Name]; }
            base.Save();
        }
    }
}
