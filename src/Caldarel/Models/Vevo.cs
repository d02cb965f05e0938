/*
 * Customer side of an invoice: a Partner with no members of its own.
 */
namespace Konverter.Caldarel.Models;

public class Vevo : Partner
{
}
