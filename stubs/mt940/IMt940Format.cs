// Stand-in for the Raptorious.SharpMt940Lib NuGet package (not served here): only the members
// OberbankStaImporter calls, written from that caller.
namespace Raptorious.SharpMt940Lib.Mt940Format
{
    internal interface IMt940Format
    {
        Separator Header { get; }
        Separator Trailer { get; }
    }
}
