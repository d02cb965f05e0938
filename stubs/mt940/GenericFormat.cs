// Stand-in for the Raptorious.SharpMt940Lib NuGet package (not served here): only the members
// OberbankStaImporter calls, written from that caller.
namespace Raptorious.SharpMt940Lib.Mt940Format
{
    internal class GenericFormat : IMt940Format
    {
        public GenericFormat(Separator header, Separator trailer)
        {
            Header = header;
            Trailer = trailer;
        }

        public Separator Header { get; }
        public Separator Trailer { get; }
    }
}
