/*
 * STAND-IN for the Jet OLE DB provider of System.Data.OleDb, which works on Windows only. An
 * OleDbConnection built from a Jet connection string opens the file named by its Data Source as an
 * SQLite database and hands every call on to Microsoft.Data.Sqlite. The file must exist: like Jet,
 * it is never created here.
 */
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : SqliteConnection
    {
        public OleDbConnection(string connectionString) : base(ToSqlite(connectionString))
        {
        }

        /// <summary>
        /// Keeps only the Data Source of the Jet string; Provider and the other keys mean nothing
        /// to SQLite.
        /// </summary>
        static string ToSqlite(string connectionString)
        {
            DbConnectionStringBuilder jet = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return new SqliteConnectionStringBuilder
            {
                DataSource = (string)jet["Data Source"],
                Mode = SqliteOpenMode.ReadWrite
            }.ToString();
        }
    }
}
