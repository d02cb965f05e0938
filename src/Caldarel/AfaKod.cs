/*
 * Lists codes whose Description attributes hold short text values, read through
 * System.ComponentModel; several members carry no Description and several share the same text, so
 * the text alone does not identify a member.
 */
using System.ComponentModel;
namespace Konverter.Caldarel
{
    /// <summary>
    /// No member has an explicit value, so each one's integer is its position: _27 is 0 and _18 is
    /// 1. Inserting or moving a member renumbers every member after it, which changes the meaning
    /// of any stored integer.
    /// </summary>
    public enum AfaKod
    {
        [Description("27")]
        _27,
        [Description("18")]
        _18,
        [Description("5")]
        _05,
        [Description("7")]
        _07,
        _12,
        [Description("14")]
        _20,
        [Description("20")]
        _25,

        FA,
        [Description("0")]
        _0,
        ME,
        NL,
        TA,
        AM,
        AK,
        KA,
        [Description("0,7")]
        _01,
        [Description("18")]
        A1,
        [Description("10,795")]
        _03,
        [Description("10,8")]
        _04,
        [Description("27")]
        A2,
        [Description("5")]
        A3,
        [Description("bo")]
        _06,
        [Description("27")]
        A4,
        [Description("10,1")]
        _08,
        [Description("27")]
        A5,
        [Description("05,2")]
        _09,
        [Description("18")]
        A6,
        [Description("05,3")]
        _10,
        [Description("05,4")]
        _11,
        [Description("kp")]
        _13,
        [Description("005,5")]
        A7,
        [Description("005,6")]
        _14,
        [Description("007,5")]
        _15,
        [Description("007,6")]
        _16,
        [Description("17")]
        _17,
        [Description("17")]
        _19,
        [Description("014,5")]
        _21,
        [Description("014,6")]
        _22,
        [Description("20")]
        _23,
        [Description("020,5")]
        _24,
        [Description("20")]
        A8,
        [Description("020,6")]
        _26,
    }
}
