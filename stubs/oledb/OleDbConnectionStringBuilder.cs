// Part of the System.Data.OleDb stand-in (see OleDbConnection.cs).
using System.Data.Common;

namespace System.Data.OleDb
{
    internal sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string DataSource
        {
            get => TryGetValue("Data Source", out object e) ? (string)e : "";
            set => this["Data Source"] = value;
        }

        public string Provider
        {
            get => TryGetValue("Provider", out object e) ? (string)e : "";
            set => this["Provider"] = value;
        }
    }
}
