// Part of the System.Data.OleDb stand-in (see OleDbConnection.cs).
namespace System.Data.OleDb
{
    internal static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }
}
