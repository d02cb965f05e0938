namespace Konverter
{
    /// <summary>
    /// Licensed edition. DEMO is another name for FREE.
    /// </summary>
    public enum ProgramVerzio
    {
        FREE,
        STANDARD,
        PLUS,
        MAX,
        DEMO = FREE
    }
}
