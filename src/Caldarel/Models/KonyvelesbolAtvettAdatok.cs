/*
 * Groups eight DataTable properties and one int; the tables start as null and the int starts at
 * zero until a caller assigns them.
 */
using System.Data;

namespace Konverter.Caldarel.Models;

public class KonyvelesbolAtvettAdatok
{
    public DataTable VevoDbf { get; set; }

    public DataTable SorszamDbf { get; set; }

    public DataTable KiszDbf { get; set; }

    public DataTable KulkiszDbf { get; set; }

    public DataTable NfDbf { get; set; }

    public DataTable SzallDbf { get; set; }

    public DataTable BeszDbf { get; set; }

    public DataTable KulbeszDbf { get; set; }

    public int UtoljaraKiosztottPartnerKod { get; set; }
}
