// Part of the System.Data.OleDb stand-in (see OleDbConnection.cs): the error the providers report.
using System.Data.Common;

namespace System.Data.OleDb
{
    internal sealed class OleDbException : DbException
    {
        internal OleDbException(string message) : base(message) { }
    }
}
