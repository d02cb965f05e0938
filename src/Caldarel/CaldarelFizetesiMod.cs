/*
 * Five payment kinds with accented display text in their Description attributes; their values run
 * from 0 to 4 by position.
 */
using System.ComponentModel;
namespace Konverter.Caldarel
{
    public enum CaldarelFizetesiMod
{
    [Description("Átutalás")]
    Utalas,
    [Description("Készpénz")]
    Keszpenz,
    [Description("Kártya")]
    Kartya,
    [Description("Utalvány")]
    Utalvany,
    [Description("Egyéb")]
    Egyeb
}
}
