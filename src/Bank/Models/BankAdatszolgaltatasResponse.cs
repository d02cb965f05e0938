/*
 * Declares an empty response type that carries no properties at all.
 */
namespace Konverter.Bank.Models
{
    public class BankAdatszolgaltatasResponse
    {
    }
}
