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

namespace Konverter.Data
{
    public enum MuveletTipus
    {
        Tartalmazza,
        Egyenlo,
        Kezdete,
        Vege
    }

    /// <summary>
    /// Jovarias is the rule editor's name for Jova; both are the same value.
    /// </summary>
    public enum TranzakcioTipus
    {
        Jova,
        Terheles,
        Jovarias = Jova
    }

    public enum SorszamFormatumok
    {
        BizvFinv,
        FinvBizv
    }

    public enum KonyvelesFeladasMod
    {
        Kontirral,
        KontirNelkul,
        BejovoSzamlakKontirNelkulKimenoSzamlakKontirral
    }

    /// <summary>
    /// How cash invoices are recorded: only on the customer/supplier journal, only on the cash
    /// journal, or in both the analytics and the cash journal.
    /// </summary>
    public enum KpSzamlaKonyvelesMod
    {
        RogzitesCsakVevoVagySzallitoNaplora,
        RogzitesCsakPenztarNaplora,
        RogzitesAnalitikabaEsKonyvelesbe
    }

    /// <summary>
    /// Stored as a number; no member is named anywhere in the program.
    /// </summary>
    public enum Ptgszlah
    {
    }

    public enum XmlVerzio
    {
        Nav_3_0
    }

    public enum CaldarelAdatAllapot
    {
        Letoltott,
        Feldolgozatlan,
        Feldolgozott,
        Konyvelt,
        Elutasitott,
        Torolt
    }

    public enum CaldarelMuveletTipus
    {
        Eredeti
    }

    public enum CaldarelSzamlaTipus
    {
        Normal
    }
}
