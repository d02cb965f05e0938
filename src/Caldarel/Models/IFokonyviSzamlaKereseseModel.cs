/*
 * Exposes a single read-only DataTable, FokszamDbf, and has no methods.
 */
using System.Data;
namespace Konverter.Caldarel.Models
{
    public interface IFokonyviSzamlaKereseseModel
    {
        DataTable FokszamDbf { get; }
    }
}
