// Stand-in for the Raptorious.SharpMt940Lib NuGet package (not served here): only the members
// OberbankStaImporter calls, written from that caller.
namespace Raptorious.SharpMt940Lib
{
    internal class Currency
    {
        public Currency(string code)
        {
            Code = code;
        }

        public string Code { get; }
    }
}
