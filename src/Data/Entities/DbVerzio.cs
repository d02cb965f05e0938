namespace Konverter.Data.Entities
{
    /// <summary>
    /// Schema version row (table DbVerzio).
    /// </summary>
    public class DbVerzio
    {
        public int Verzio { get; set; }
        public int Ev { get; set; }
        public string ProgramMegnevezes { get; set; }
    }
}
