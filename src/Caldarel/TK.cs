/*
 * Two members, valued 0 and 1, whose Description attributes hold display text.
 */
using System.ComponentModel;
namespace Konverter.Caldarel
{
    public enum TK
    {
        [Description("Tartozik")]
        Tartozik,
        [Description("Követel")]
        Kovetel
    }
}
