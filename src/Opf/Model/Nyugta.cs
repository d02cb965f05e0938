namespace Konverter.Opf.Model
{
    /// <summary>
    /// Receipt (NYN record). Its foreign currency payment goes to the next daily closing.
    /// </summary>
    public class Nyugta : Bizonylat
    {
        public Nyugta(NyugtaRekord p10, Naploallomany naploallomany) : base(naploallomany, p10.DTS)
        {
            Sorszam = p10.NSZ;
            Osszeg = p10.SUM;
            ValutaOsszegeForintban = p10.VFT;
        }

        public override string Tipus => "Nyugta";
        public string Sorszam { get; }
        public decimal Osszeg { get; }
        public decimal ValutaOsszegeForintban { get; }
    }
}
