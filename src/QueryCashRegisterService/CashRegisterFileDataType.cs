namespace Konverter.QueryCashRegisterService
{
    /// <summary>
    /// One cashRegisterFileData item of NAV's queryCashRegisterFile answer (OPF 1.0 api).
    /// cashRegisterFile holds the ZIP that contains the signed (.p7b) journal file.
    /// </summary>
    public class CashRegisterFileDataType
    {
        public string cashRegisterFileName { get; set; }
        public byte[] cashRegisterFile { get; set; }
        public string fileValidationResultCode { get; set; }
        public string fileValidationErrorCode { get; set; }
    }
}
