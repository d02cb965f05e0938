/*
 * Supplier partner with a group identifier and a bank account number.
 */
namespace Konverter.Caldarel.Models;

public class Szallito : Partner
{
    public string Csoportazonosito { get; set; }
    public string Bankszamlaszam { get; set; }
}
