namespace Konverter.Bank.Models
{
    /// <summary>
    /// Customer (V) or supplier (S) partner of a bank item; Vevo and VEVO are other spellings of V.
    /// </summary>
    public enum PartnerTipus
    {
        V,
        S,
        Vevo = V,
        VEVO = V
    }
}
