// Stand-in for the Raptorious.SharpMt940Lib NuGet package (not served here): only the members
// OberbankStaImporter calls, written from that caller.
namespace Raptorious.SharpMt940Lib.Mt940Format
{
    internal class Separator
    {
        public Separator(params string[] lines)
        {
            Lines = lines;
        }

        public string[] Lines { get; }
    }
}
