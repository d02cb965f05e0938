// Stand-in for the Raptorious.SharpMt940Lib NuGet package (not served here): only the members
// OberbankStaImporter calls, written from that caller.
using System.Collections.Generic;

namespace Raptorious.SharpMt940Lib
{
    internal class CustomerStatementMessage
    {
        public ICollection<Transaction> Transactions { get; } = new List<Transaction>();
    }
}
