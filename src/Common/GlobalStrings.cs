namespace Konverter.Common
{
    /// <summary>
    /// File dialog filters.
    /// </summary>
    public static class GlobalStrings
    {
        public const string XML_FILE_FILTER = "XML fájlok (*.xml)|*.xml|Minden fájl (*.*)|*.*";
        public const string CSV_FILE_FILTER = "CSV fájlok (*.csv)|*.csv|Minden fájl (*.*)|*.*";
    }
}
