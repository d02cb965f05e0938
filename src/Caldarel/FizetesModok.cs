/*
 * Maps payment modes to chart-account keys held in Description attributes, with fixed integer
 * values so that member order does not affect them.
 */
using System.ComponentModel;
namespace Konverter.Caldarel
{
    public enum FizetesModok
    {
        /// <summary>
        /// Values are explicit and not contiguous, running from 49 to 85 with gaps, and Barter (84)
        /// is declared after Utalvany (85). Several members share a Description key, so looking a
        /// member up by its key does not give a unique result.
        /// </summary>
        [Description("bank_chart_account_3111")]
        Inkasszo = 49,
        [Description("bank_chart_account_3121")]
        Atutalas = 50,
        [Description("bank_chart_account_3112")]
        Csekk = 51,
        [Description("cash_chart_account_3811")]
        Keszpenz = 52,
        [Description("bank_chart_account_3112")]
        Utanvet = 53,
        [Description("bank_chart_account_3112")]
        Hitelkartya = 54,
        [Description("bank_chart_account_3151")]
        Kompenzacio = 55,
        [Description("bank_chart_account_3121")]
        Egyeb = 56,
        [Description("bank_chart_account_3121")]
        Bankkartya = 66,
        [Description("cash_chart_account_3811")]
        HalasztottKeszpenz = 72,
        [Description("bank_chart_account_3131")]
        PayPal = 80,
        [Description("bank_chart_account_3121")]
        Barion = 82, //3121 Számlapénz
        [Description("bank_chart_account_3121")]
        SzepKartya = 83,
        [Description("cash_chart_account_3811")]
        Utalvany = 85,
        [Description("bank_chart_account_3441")]
        Barter = 84
    }
}
