// Part of the System.Data.OleDb stand-in (see OleDbConnection.cs).
namespace System.Data.OleDb
{
    internal sealed class OleDbDataAdapter : IDisposable
    {
        private readonly OleDbCommand _selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand) => _selectCommand = selectCommand;

        public int Fill(DataTable dataTable) => _selectCommand.Connection.Lekerdezes(_selectCommand.CommandText, dataTable);

        public void Dispose() { }
    }
}
