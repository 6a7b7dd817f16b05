/*
 * Wraps ADO.NET connections and commands for two purposes. DBDebugConnection and DBDebugCommand
 * pass every call through to the wrapped object, echoing the SQL of non-query and reader
 * executions to the console and to one shared text file; the connection opens that file when it is
 * built, closes it in Close and Dispose, and opens it again, to go on at its end, when it is opened
 * after Close. FAPCrud builds INSERT, UPDATE and DELETE statements from a
 * FAPDBTable record, taking the table name from the record's class and the columns from GetFields,
 * and runs them through Dapper. Each CRUD method catches database errors and returns 0.
 */
using System;
using System.Data.OleDb;
using System.Data;
using Dapper;

namespace AccessDataModel
{
    public class DBDebugCommand : IDbCommand
    {
        /// <summary>
        /// A relative name, so the log is written to the process's current directory.
        /// </summary>
        static readonly string DbDebugFile = "dbdebug.txt";
        /// <summary>
        /// One writer shared by all debug commands. It must be open before any logging Execute
        /// method runs.
        /// </summary>
        internal static System.IO.StreamWriter outputFile;

        private IDbCommand DbCommand;

        public DBDebugCommand(IDbCommand DbCommand)
        {
            // A null command leaves DbCommand unset, and every member that forwards to it then
            // throws NullReferenceException.
            if (DbCommand != null)
            {
                this.DbCommand = DbCommand;
            }
        }

        /// <summary>
        /// Members forward to the wrapped command, so the CommandText and parameters that Dapper
        /// sets land on the real command.
        /// </summary>
        public IDbConnection Connection { get => DbCommand.Connection; set => DbCommand.Connection = value; }
        public IDbTransaction Transaction { get => DbCommand.Transaction; set => DbCommand.Transaction = value; }
        public string CommandText { get => DbCommand.CommandText; set => DbCommand.CommandText = value; }
        public int CommandTimeout { get => DbCommand.CommandTimeout; set => DbCommand.CommandTimeout = value; }
        public CommandType CommandType { get => DbCommand.CommandType; set => DbCommand.CommandType = value; }
        public IDataParameterCollection Parameters => DbCommand.Parameters;
        public UpdateRowSource UpdatedRowSource { get => DbCommand.UpdatedRowSource; set => DbCommand.UpdatedRowSource = value; }

        public void Cancel()
        {
            DbCommand.Cancel();
        }

        public IDbDataParameter CreateParameter()
        {
            return DbCommand.CreateParameter();
        }

        public void Dispose()
        {
            DbCommand.Dispose();
        }

        public int ExecuteNonQuery()
        {
            System.Console.WriteLine("[ExecuteNonQuery] " + this.DbCommand.CommandText);
            // The text is logged before execution, so a statement that fails still appears. Only
            // the text is written, so parameter values show as placeholders.
            outputFile.WriteLine(this.DbCommand.CommandText);
            return DbCommand.ExecuteNonQuery();
        }

        public IDataReader ExecuteReader()
        {
            System.Console.WriteLine("[ExecuteReader] " + this.DbCommand.CommandText);
            outputFile.WriteLine(this.DbCommand.CommandText);
            return DbCommand.ExecuteReader();
        }

        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            System.Console.WriteLine("[ExecuteReader] " + this.DbCommand.CommandText);
            outputFile.WriteLine(this.DbCommand.CommandText);
            return DbCommand.ExecuteReader(behavior);
        }

        public object ExecuteScalar()
        {
            // Forwarded without logging, unlike the other Execute methods.
            return DbCommand.ExecuteScalar();
        }

        public void Prepare()
        {
            DbCommand.Prepare();
        }

        public static void OpenDebugFile(bool append = false)
        {
            // Closes the earlier writer, which still holds the file, then creates the file again,
            // overwriting the earlier log, or with append goes on at its end. StreamWriter
            // buffers, so lines reach the disk when the writer is flushed or closed.
            outputFile?.Close();
            outputFile = new System.IO.StreamWriter(DbDebugFile, append);
        }
    }

    public class DBDebugConnection : IDbConnection
    {
        private IDbConnection DbConnection;

        public DBDebugConnection(IDbConnection DbConnection)
        {
            if (DbConnection != null)
            {
                this.DbConnection = DbConnection;
                // Each new debug connection reopens the shared log and so starts it over.
                DBDebugCommand.OpenDebugFile();
            }
            else
            {
                throw new Exception("DbConnection null");
            }
        }

        public string ConnectionString { get => DbConnection.ConnectionString; set => DbConnection.ConnectionString = value; }
        public int ConnectionTimeout => DbConnection.ConnectionTimeout;
        public string Database => DbConnection.Database;
        public ConnectionState State => DbConnection.State;
        public IDbTransaction BeginTransaction()
        {
            return DbConnection.BeginTransaction();
        }

        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            return DbConnection.BeginTransaction(il);
        }

        public void ChangeDatabase(string databaseName)
        {
            DbConnection.ChangeDatabase(databaseName);
        }

        public void Close()
        {
            // The shared log is closed before the inner connection.
            DBDebugCommand.outputFile.Close();
            DbConnection.Close();
        }

        public IDbCommand CreateCommand()
        {
            // Wrapping every created command is what makes Dapper calls on this connection get
            // logged.
            return new DBDebugCommand(DbConnection.CreateCommand());
        }

        public void Dispose()
        {
            // Like Close, Dispose closes the shared log before the inner connection.
            DBDebugCommand.outputFile.Close();
            DbConnection.Dispose();
        }

        public void Open()
        {
            // Close closed the shared log: opened again, the connection goes on at its end.
            if (DBDebugCommand.outputFile.BaseStream == null)
            {
                DBDebugCommand.OpenDebugFile(true);
            }
            DbConnection.Open();
        }

        public void SetDialect(int s)
        {
        }
    }

    public class FAPCrud : IDbConnection
    {
        private IDbConnection connection;

        public FAPCrud(IDbConnection connection)
        {
            // A null connection is rejected with an Exception.
            if (connection != null)
            {
                this.connection = connection;
            }
            else
            {
                throw new Exception("DbConnection null");
            }
        }

        public String ConnectionString { get => connection.ConnectionString; set => connection.ConnectionString = value; }
        public int ConnectionTimeout => connection.ConnectionTimeout;
        public String Database => connection.Database;
        public ConnectionState State => connection.State;

        public int Insert(FAPDBTable record, bool get_id)
        {
            int RetValue = 0;
            String TableName = "[" + record.GetType().Name + "]";

            var query = "INSERT INTO " + TableName + " ";
            String columns = " (";
            String values = " ) VALUES (";
            String DBQuery = "";
            var parameters = new DynamicParameters();

            for (int x = 0; x < record.GetFields().Count; x++)
            {
                String Prop = record.GetFields()[x];

                String value = "";
                try
                {
                    // A missing property throws inside the try, which leaves value empty. A null
                    // value stays null and is bound as NULL.
                    value = record.GetType().GetProperty(Prop).GetValue(record, null)?.ToString();
                }
                catch
                {
                    value = "";
                }

                if (Prop.ToUpper() != "ID")
                {
                    columns = columns + "[" + Prop + "]";

                    // Text equal to True or False in any letter case is inlined as a literal.
                    // Everything else is bound as a string parameter, and null as NULL.
                    if (value?.ToUpper() != "TRUE" && value?.ToUpper() != "FALSE")
                    {
                        values = values + " @p" + x + " ";
                        parameters.Add("@p" + x, value);
                    }
                    else
                    {
                        values = values + " " + value + " ";
                    }

                    if (x != record.GetFields().Count - 1)
                    {
                        columns += ", ";
                        values += ", ";
                    }
                }
            }

            // A record whose ID field comes last leaves a separator after its last column.
            DBQuery = query + columns.TrimEnd(',', ' ') + values.TrimEnd(',', ' ') + " )";

            try
            {
                RetValue = connection.Execute(DBQuery, parameters);

                if (get_id == true)
                {
                    // restituisci l'ID massimo per la tabella...
                    query = "SELECT MAX(ID) FROM " + TableName;
                    // Runs as a separate query after the insert and takes the first row, which
                    // holds the table's highest ID.
                    RetValue = connection.Query<int>(query).AsList()[0];
                }
                else
                {
                    RetValue = -1;
                }
            }
            catch
            {
                RetValue = 0;
            }

            return RetValue;
        }

        public int Update(FAPDBTable record)
        {
            int RetValue = 0;
            String TableName = "[" + record.GetType().Name + "]";

            var query = "UPDATE " + TableName + " ";
            String set = "SET ";
            String where = "";
            String idValue = null;
            var parameters = new DynamicParameters();

            for (int x = 0; x < record.GetFields().Count; x++)
            {
                String Prop = record.GetFields()[x];

                String value = "";

                try
                {
                    value = record.GetType().GetProperty(Prop).GetValue(record, null)?.ToString();
                }
                catch
                {
                    value = "";
                }

                if (Prop.ToUpper() != "ID")
                {
                    if (value?.ToUpper() != "TRUE" && value?.ToUpper() != "FALSE")
                    {
                        set = set + "[" + Prop + "] =  @p" + x + " ";
                        parameters.Add("@p" + x, value);
                    }
                    else
                    {
                        set = set + "[" + Prop + "] = " + value;
                    }

                    if (x != record.GetFields().Count - 1)
                    {
                        set += ", ";
                    }
                }
                else
                {
                    where = "WHERE ID = @ID";
                    idValue = value;
                }
            }

            // @ID is added only when an ID field was seen. Without one, the statement has no WHERE
            // clause and applies to every row of the table.
            if (where != "")
            {
                parameters.Add("@ID", idValue);
            }

            // WHERE needs a space after the list, which a flag last does not leave, and a record
            // whose ID field comes last leaves a separator after its last column.
            query = query + set.TrimEnd(',', ' ') + " " + where;

            try
            {
                RetValue = connection.Execute(query, parameters);
            }
            catch
            {
                RetValue = 0;
            }

            return RetValue;
        }

        /// <summary>
        /// Deletes the row whose ID equals the record's ID property, using the class name as the
        /// table. Returns the affected row count, or 0 on error.
        /// </summary>
        public int Delete(FAPDBTable record)
        {
            int RetValue = 0;
            String TableName = "[" + record.GetType().Name + "]";

            var query = "DELETE FROM" + TableName + " ";
            var where = "WHERE ID = @ID";
            // The ID is read outside the try, so a record with no ID property throws to the caller
            // instead of returning 0.
            object id = record.GetType().GetProperty("ID").GetValue(record, null);

            query += where;

            try
            {
                RetValue = connection.Execute(query, new { ID = id });
            }
            catch
            {
                RetValue = 0;
            }

            return RetValue;
        }

        /* ***********************************************************************************************
         *
         * IDbConnection implementation
         *
         * *********************************************************************************************** */
        public System.Data.IDbTransaction BeginTransaction()
        {
            return connection.BeginTransaction();
        }

        public IDbTransaction BeginTransaction(IsolationLevel il)
        {
            return connection.BeginTransaction(il);
        }

        public void ChangeDatabase(string databaseName)
        {
            connection.ChangeDatabase(databaseName);
        }

        public void Close()
        {
            connection.Close();
        }

        public IDbCommand CreateCommand()
        {
            // Returns the inner connection's command unchanged. If that connection is a
            // DBDebugConnection, the command is still its logging wrapper.
            return connection.CreateCommand();
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        public void Open()
        {
            connection.Open();
        }
    }
}
