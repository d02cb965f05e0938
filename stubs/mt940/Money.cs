// Stand-in for the Raptorious.SharpMt940Lib NuGet package (not served here): only the members
// OberbankStaImporter calls, written from that caller.
namespace Raptorious.SharpMt940Lib
{
    internal class Money
    {
        public Money(decimal value, Currency currency)
        {
            Value = value;
            Currency = currency;
        }

        public decimal Value { get; }
        public Currency Currency { get; }
    }
}
