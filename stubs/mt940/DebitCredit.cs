// Stand-in for the Raptorious.SharpMt940Lib NuGet package (not served here): only the members
// OberbankStaImporter calls, written from that caller.
namespace Raptorious.SharpMt940Lib
{
    internal enum DebitCredit
    {
        Debit,
        Credit,
        ReverseDebit,
        ReverseCredit
    }
}
