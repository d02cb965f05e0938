/*
 * Keeps one fixed table, built once in the static constructor, that maps each listed AfaKod to an
 * AfaKulcs holding the enum value, a short string code, a decimal value and a description text.
 * GetAfaKulcs looks a code up in that table. AfaKulcsok returns the same Dictionary instance, so
 * any change a caller makes to it is seen by every later lookup.
 */
using System.Collections.Generic;
using Konverter.Caldarel.Models;

namespace Konverter.Caldarel;

public static class KonyvelesHelper
{
    private static readonly Dictionary<AfaKod, AfaKulcs> _afaKulcsok;

    static KonyvelesHelper()
    {
        // Every string code equals the enum name without its leading underscore except AK, which
        // is stored as "ÁK", so matching on the string form needs the accented letter. _0 is
        // stored as the single character "0", unlike two-character forms such as "05". Eight
        // entries (FA, _0, ME, NL, TA, AM, AK, KA) carry the value 0, so the number alone cannot
        // tell them apart. Values that are not whole numbers use the m suffix, for example A1 is
        // 2.1 and A8 is 25.5, so they are exact decimals.
        _afaKulcsok = new Dictionary<AfaKod, AfaKulcs>
        {
            {AfaKod._27, new AfaKulcs(AfaKod._27, "27", 27, "27%-os áfa")},
            {AfaKod._18, new AfaKulcs(AfaKod._18, "18", 18, "18%-os áfa")},
            {AfaKod._05, new AfaKulcs(AfaKod._05, "05", 5, "5%-os áfa")},
            {AfaKod._07, new AfaKulcs(AfaKod._07, "07", 7, "7%-os áfa")},
            {AfaKod._12, new AfaKulcs(AfaKod._12, "12", 12, "12%-os áfa")},
            {AfaKod._20, new AfaKulcs(AfaKod._20, "20", 20, "20%-os áfa")},
            {AfaKod._25, new AfaKulcs(AfaKod._25, "25", 25, "25%-os áfa")},
            {AfaKod.FA, new AfaKulcs(AfaKod.FA, "FA", 0, "Fordított áfa")},
            {AfaKod._0, new AfaKulcs(AfaKod._0, "0", 0, "0%-os áfa")},
            {AfaKod.ME, new AfaKulcs(AfaKod.ME, "ME", 0, "Áfamentes")},
            {AfaKod.NL, new AfaKulcs(AfaKod.NL, "NL", 0, "0%-os áfa (napilap")},
            {AfaKod.TA, new AfaKulcs(AfaKod.TA, "TA", 0, "tárgyi adómentes")},
            {AfaKod.AM, new AfaKulcs(AfaKod.AM, "AM", 0, "alanyi mentes")},
            {AfaKod.AK, new AfaKulcs(AfaKod.AK, "ÁK", 0, "áfa tárgyi hatályán kívüli")},
            {AfaKod.KA, new AfaKulcs(AfaKod.KA, "KA", 0, "különbözeti áfa")},
            {AfaKod._01, new AfaKulcs(AfaKod._01, "01", 1, "1.1%-os áfa")},
            {AfaKod.A1, new AfaKulcs(AfaKod.A1, "A1", 2.1m, "2.1%-os áfa")},
            {AfaKod._03, new AfaKulcs(AfaKod._03, "03", 3, "3%-os áfa")},
            {AfaKod._04, new AfaKulcs(AfaKod._04, "04", 4, "4%-os áfa")},
            {AfaKod.A2, new AfaKulcs(AfaKod.A2, "A2", 4.8m, "4.8%-os áfa")},
            {AfaKod.A3, new AfaKulcs(AfaKod.A3, "A3", 5.5m, "5.5%-os áfa")},
            {AfaKod._06, new AfaKulcs(AfaKod._06, "06", 6, "6%-os áfa")},
            {AfaKod.A4, new AfaKulcs(AfaKod.A4, "A4", 7.7m, "7.7%-os áfa")},
            {AfaKod._08, new AfaKulcs(AfaKod._08, "08", 8, "8%-os áfa")},
            {AfaKod.A5, new AfaKulcs(AfaKod.A5, "A5", 8.1m, "8.1%-os áfa")},
            {AfaKod._09, new AfaKulcs(AfaKod._09, "09", 9, "9%-os áfa")},
            {AfaKod.A6, new AfaKulcs(AfaKod.A6, "A6", 9.5m, "9.5%-os áfa")},
            {AfaKod._10, new AfaKulcs(AfaKod._10, "10", 10, "10%-os áfa")},
            {AfaKod._11, new AfaKulcs(AfaKod._11, "11", 11, "11%-os áfa")},
            {AfaKod._13, new AfaKulcs(AfaKod._13, "13", 13, "13%-os áfa")},
            {AfaKod.A7, new AfaKulcs(AfaKod.A7, "A7", 13.5m, "13.5%-os áfa")},
            {AfaKod._14, new AfaKulcs(AfaKod._14, "14", 14, "14%-os áfa")},
            {AfaKod._15, new AfaKulcs(AfaKod._15, "15", 15, "15%-os áfa")},
            {AfaKod._16, new AfaKulcs(AfaKod._16, "16", 16, "16%-os áfa")},
            {AfaKod._17, new AfaKulcs(AfaKod._17, "17", 17, "17%-os áfa")},
            {AfaKod._19, new AfaKulcs(AfaKod._19, "19", 19, "19%-os áfa")},
            {AfaKod._21, new AfaKulcs(AfaKod._21, "21", 21, "21%-os áfa")},
            {AfaKod._22, new AfaKulcs(AfaKod._22, "22", 22, "22%-os áfa")},
            {AfaKod._23, new AfaKulcs(AfaKod._23, "23", 23, "23%-os áfa")},
            {AfaKod._24, new AfaKulcs(AfaKod._24, "24", 24, "24%-os áfa")},
            {AfaKod.A8, new AfaKulcs(AfaKod.A8, "A8", 25.5m, "25.5%-os áfa")},
            {AfaKod._26, new AfaKulcs(AfaKod._26, "26", 26, "26%-os áfa")}
        };
    }

    public static Dictionary<AfaKod, AfaKulcs> AfaKulcsok => _afaKulcsok;

    /// <summary>
    /// The indexer throws KeyNotFoundException for an AfaKod that has no entry in the table; a
    /// caller that might pass such a code can check AfaKulcsok first.
    /// </summary>
    public static AfaKulcs GetAfaKulcs(AfaKod afaKod)
    {
        return _afaKulcsok[afaKod];
    }
}
