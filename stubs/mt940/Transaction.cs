// Stand-in for the Raptorious.SharpMt940Lib NuGet package (not served here): only the members
// OberbankStaImporter calls, written from that caller.
using System;

namespace Raptorious.SharpMt940Lib
{
    internal class Transaction
    {
        public DateTime? EntryDate { get; set; }
        public DebitCredit DebitCredit { get; set; }
        public Money Amount { get; set; }
        public string Description { get; set; }
    }
}
