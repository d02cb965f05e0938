/*
 * Enums for bank import: the supported statement formats, the ways an item's text is built, and
 * the column types a bank rule can test.
 */
namespace Konverter.Data
{
    /// <summary>
    /// There are no explicit values, so each member's number is its position, from CibXls at 0 to
    /// PayPalCsv at 35. Inserting or reordering members changes the numbers of later ones wherever
    /// the value is stored as an int.
    /// </summary>
    public enum BankImportFormatum
    {
        CibXls,
        CibBusinessTerminalXls,
        BudapestBankCsv,
        Erste1Csv,
        Erste2Csv,
        GranitBankXml,
        KinizsiBankCsv,
        KHEbankXls,
        KHElectraCsv,
        MagnetBankXls,
        MKBCsv,
        MKBStm,
        OberBankSta,
        OFSZCsv,
        OTPDirektCsv,
        OTPElectraXls,
        PolgariBankXml,
        RaiffeisenCsv,
        TakarekbankNetbankStm,
        UnicreditCam,
        UnicreditSpectranetCsv,
        BudapestBankTerminalCsv,
        TransferwiseCsv,
        BarionCsv,
        CibBusinessOnlineCsv,
        ErsteGeorgeCsv,
        CibInternetBankXls,
        MagyarAllamkincstarCsv,
        RaiffeisenElectraXml,
        RaiffeisenMyRaiffeisenCsv,
        OTPInternetBankXlsx,
        BinXCsv,
        KhWebElectraCsv,
        RevolutCsv,
        IBanFirstCsv,
        PayPalCsv
    }


    /// <summary>
    /// Also implicitly numbered, so default(BankiSzovegKepzesMod) is the first member.
    /// </summary>
    public enum BankiSzovegKepzesMod
    {
        KozlemenyPluszPontosvesszoPluszPartnernev,
        Kozlemeny,
        Partnernev,
        KozlemenyPluszSzokozPluszPartnernev,
        PartnernevPluszSzokozPluszKozlemeny
    }

    /// <summary>
    /// Four implicitly numbered members, so default(BankiFeltetelOszlopTipus) is PARTNER_NEVE.
    /// </summary>
    public enum BankiFeltetelOszlopTipus
    {
        PARTNER_NEVE,
        KOZLEMENY,
        BANKSZAMLASZAM,
        SZOVEG
    }
}
