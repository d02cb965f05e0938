namespace Konverter.Data
{
    public enum AfaElszamolasMod
    {
        Normal,
        PenzforgalmiAfa,
        Mentes
    }

    public enum ArbevetelBontosanakModja
    {
        AFA_KULCS_SZERINTI_BONTAS,
        FIZETESI_MOD_SZERINTI_BONTAS
    }

    public enum AutomataLetoltesNaplobejegyzesKategoria
    {
        Altalanos,
        BejovoSzamla,
        KimenoSzamla,
        OpgAdat
    }

    /// <summary>
    /// Explicit values from 1. There is no member for 0, so default(CalsaVelAzonosito) is not a
    /// named value.
    /// </summary>
    public enum CalsaVelAzonosito
    {
        Ujegyke = 1,
        Wujegyke = 2,
        Ujegysz = 3,
        Ujvsz = 4
    }

    /// <summary>
    /// Payment method categories that payment method names are assigned to.
    /// </summary>
    public enum FizetesModTipus
    {
        UTALAS,
        KESZPENZ,
        KARTYA,
        UTALVANY,
        EGYEB
    }
}
