// Part of the System.Data.OleDb stand-in (see OleDbConnection.cs).
namespace System.Data.OleDb
{
    /// <summary>
    /// Unlike the framework class, this has no Execute methods or Parameters, and Dispose does
    /// nothing.
    /// </summary>
    internal sealed class OleDbCommand : IDisposable
    {
        public OleDbCommand() { }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public void Dispose() { }
    }
}
