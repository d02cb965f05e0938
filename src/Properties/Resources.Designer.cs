namespace Konverter.Properties
{
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("Konverter.Properties.Resources", typeof(Resources).Assembly);

        internal static global::System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        internal static global::System.Drawing.Bitmap banki_modul_informacio_50x50 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("banki_modul_informacio_50x50", resourceCulture);

        internal static global::System.Drawing.Bitmap hatter => (global::System.Drawing.Bitmap)ResourceManager.GetObject("hatter", resourceCulture);

        internal static global::System.Drawing.Bitmap loading => (global::System.Drawing.Bitmap)ResourceManager.GetObject("loading", resourceCulture);

        internal static global::System.Drawing.Bitmap ProgramHáttér_v02 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("ProgramHáttér_v02", resourceCulture);
    }
}
