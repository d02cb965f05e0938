/*
 * Description strings hold upper-case codes; the last three are the NAV Online Számla invoice
 * category codes.
 */
using System.ComponentModel;
namespace Konverter.Caldarel
{
    public enum SzamlaTipus
    {
        [Description("EGYIK_SEM")]
        EGYIK_SEM,
        [Description("NORMAL")]
        Normal,
        [Description("SIMPLIFIED")]
        Egyszerusitett,
        [Description("AGGREGATE")]
        Gyujto
    }
}
