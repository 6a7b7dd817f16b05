/*
 * The data layer against real database files: Workspace loading a workspace through the OLE DB
 * connection, FAPCrud writing [Punti] records, and DBDebugConnection echoing its statements. Each
 * test makes its own database from Workspace.sql.
 */
using System;
using System.IO;
using System.Linq;
using AccessDataModel;
using AlvoTix.AppEngine.DataTypes;
using Dapper;
using LibFAPDataModel;
using Microsoft.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlvoTix.Tests
{
    /// <summary>
    /// Every test here uses the one Workspace returned by GetInstance and the dbdebug.txt file in
    /// the working directory. The assembly-wide CollectionBehavior attribute stops the tests from
    /// running in parallel.
    /// </summary>
    public class WorkspaceTests
    {
        /// <summary>
        /// The OleDbConnection shown reads only the Data Source key and opens that file as it
        /// already exists. Provider and Persist Security Info are dropped.
        /// </summary>
        static string ConnectionString(string file) => "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file + ";Persist Security Info=False;";

        /// <summary>
        /// No ID is set, so Insert leaves the key to the table. Only Tipo and Zona vary between
        /// calls; Linea 1, Config 6, Peso 1 and Timer1 30 are fixed.
        /// </summary>
        static Punti Record(byte tipo, byte zona) => new Punti { Linea = 1, Tipo = tipo, Zona = zona, Config = 6, Peso = 1, Timer1 = 30 };

        [Fact]
        public void GetDatabaseData_LoadsEveryPointByIdAndDecodesItsType()
        {
            // The rows go in with IDs 7, 2 and 4. The asserts below expect Root as 2, 4, 7, so the
            // load has to sort by ID rather than keep the order of the table.
            string file = TestDatabase.CreaDatabase(
                new Punti { ID = 7, Linea = 1, Tipo = 13, Stato = 5, Zona = 2, Config = 4, Bitmap1 = 1, Timer1 = 30, Timer2 = 60 },
                new Punti { ID = 2, Tipo = 1, Zona = 3, Config = 6 },
                new Punti { ID = 4, Tipo = 3, Zona = 5, Config = 6, Bitmap1 = 4, ModoAttuatore = 1 });

            // GetDatabaseData returns the number of points it loaded, here one per row.
            Assert.Equal(3, Workspace.GetInstance().GetDatabaseData(ConnectionString(file)));

            var root = Workspace.GetInstance().DbAccessContext.Root;
            Assert.Equal(new[] { 2, 4, 7 }, root.Select(p => p.ID));
            // Tipo 1 on the row with ID 2 gives a Punto_01RivelatoreFumo, and its Zona 3 carries
            // over.
            Assert.IsType<Punto_01RivelatoreFumo>(root[0]);
            Assert.Equal(3, root[0].Zona);
            Punto_03ModuloUscita modulo = Assert.IsType<Punto_03ModuloUscita>(root[1]);
            // The test expects the row with Tipo 3, Bitmap1 4 and ModoAttuatore 1 to come back
            // with MUTipo Tipo_J.
            Assert.Equal(Punto_03ModuloUscita.ModuloUscitaTipo_e.Tipo_J, modulo.MUTipo.Value);
            Punto_13RivelatoreGas gas = Assert.IsType<Punto_13RivelatoreGas>(root[2]);
            // The row with ID 7 has Stato 5, which the test expects to read as Escluso, and its
            // Timer1 30 to appear as Soglia1.
            Assert.True(gas.Escluso);
            Assert.Equal(30, gas.Soglia1);
        }

        [Fact]
        public void GetDatabase_OpensForFromAccessAndCloseDatabaseCloses()
        {
            string file = TestDatabase.CreaDatabase(new Punti { ID = 1, Tipo = 5, Zona = 1 });
            Workspace ws = Workspace.GetInstance();

            // GetDatabase only opens the connection; Root is filled by FromAccess. After
            // CloseDatabase, Root still holds the loaded point.
            ws.GetDatabase(ConnectionString(file));
            ws.DbAccessContext.FromAccess();
            ws.CloseDatabase();

            Assert.IsType<Punto_05Manuale>(Assert.Single(ws.DbAccessContext.Root));
        }

        [Fact]
        public void FAPCrud_InsertUpdateDeleteRoundTripThroughTheTable()
        {
            // Each call to CreaDatabase gives a new file with an empty Punti table, so the IDs
            // below start from 1.
            FAPCrud crud = new FAPCrud(new SqliteConnection("Data Source=" + TestDatabase.CreaDatabase()));
            crud.Open();

            // With false, Insert returns -1 and no ID. With true it returns the new key, which is
            // 2 because the first row took 1.
            Assert.Equal(-1, crud.Insert(Record(1, 3), false));
            int id = crud.Insert(Record(13, 4), true);
            Assert.Equal(2, id);

            Punti letto = crud.Query<Punti>("SELECT * FROM [Punti] WHERE ID = @id", new { id }).Single();
            // Boxed values compare by type as well as value, so this also checks the read types:
            // byte for most columns and ushort for Zona.
            Assert.Equal(new object[] { (byte)1, (byte)13, (ushort)4, (byte)6, (byte)30 }, new object[] { letto.Linea, letto.Tipo, letto.Zona, letto.Config, letto.Timer1 });

            letto.Zona = 9;
            // Update returns the number of rows changed. The query that follows shows row 1 still
            // has Zona 3 and row 2 now has Zona 9.
            Assert.Equal(1, crud.Update(letto));
            Assert.Equal(new[] { 3L, 9L }, crud.Query<long>("SELECT Zona FROM [Punti] ORDER BY ID"));

            Assert.Equal(1, crud.Delete(letto));
            // A second Delete of the same record finds no row and returns 0 rather than throwing.
            Assert.Equal(0, crud.Delete(letto));
            Assert.Equal(1L, crud.Query<long>("SELECT COUNT(*) FROM [Punti]").Single());
            crud.Close();
        }

        /// <summary>
        /// A record with an optional number and, last, a flag.
        /// </summary>
        public class Allarmi : FAPDBTable
        {
            public int ID { get; set; }
            /// <summary>
            /// A null here has to reach the column as SQL NULL.
            /// </summary>
            public int? Soglia { get; set; }
            /// <summary>
            /// Declared last so that it maps to the table's last column.
            /// </summary>
            public bool Attivo { get; set; }
        }

        [Fact]
        public void FAPCrud_WritesANullValueAsNullAndAFlagAsTheLastColumn()
        {
            FAPCrud crud = new FAPCrud(new SqliteConnection("Data Source=" + TestDatabase.CreaDatabase()));
            crud.Open();
            // Allarmi is not part of Workspace.sql, so the test creates the table itself.
            crud.Execute("CREATE TABLE [Allarmi] ([ID] INTEGER PRIMARY KEY, [Soglia] INTEGER, [Attivo] BIT)");

            int id = crud.Insert(new Allarmi { Soglia = null, Attivo = false }, true);
            Assert.Equal(1, crud.Update(new Allarmi { ID = id, Soglia = null, Attivo = true }));
            // A count of 1 shows that Soglia stayed NULL through both Insert and Update and that
            // Attivo = true was stored as 1.
            Assert.Equal(1L, crud.ExecuteScalar<long>("SELECT COUNT(*) FROM [Allarmi] WHERE Soglia IS NULL AND Attivo = 1"));
            crud.Close();
        }

        [Fact]
        public void FAPCrud_ReturnsZeroOnADatabaseError()
        {
            // The file does not exist yet. Microsoft.Data.Sqlite's default mode creates it empty
            // on Open, so it has no Punti table and every statement fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
            FAPCrud crud = new FAPCrud(new SqliteConnection("Data Source=" + file));
            crud.Open();

            // Insert, Update and Delete each report the failure as 0 instead of throwing.
            Assert.Equal(0, crud.Insert(Record(1, 1), true));
            Assert.Equal(0, crud.Update(new Punti { ID = 1 }));
            Assert.Equal(0, crud.Delete(new Punti { ID = 1 }));
            crud.Close();
        }

        [Fact]
        public void DBDebugConnection_EchoesEachStatementToConsoleAndFile()
        {
            StringWriter console = new StringWriter();
            TextWriter before = Console.Out;
            // Console output is redirected so the echoed statements can be checked. The finally
            // block puts the old writer back even if a call throws.
            Console.SetOut(console);
            try
            {
                FAPCrud crud = new FAPCrud(new DBDebugConnection(new SqliteConnection("Data Source=" + TestDatabase.CreaDatabase())));
                crud.Open();
                crud.Insert(Record(1, 3), false);
                crud.Query<Punti>("SELECT * FROM [Punti]");
                crud.Close();
            }
            finally
            {
                Console.SetOut(before);
            }

            // On the console, each statement is prefixed with the name of the command method in
            // brackets.
            Assert.Contains("[ExecuteNonQuery] INSERT INTO [Punti]", console.ToString());
            Assert.Contains("[ExecuteReader] SELECT * FROM [Punti]", console.ToString());
            string[] log = File.ReadAllLines("dbdebug.txt");
            // The file holds exactly two lines, with no bracketed prefix and nothing from earlier
            // runs.
            Assert.Equal(2, log.Length);
            Assert.StartsWith("INSERT INTO [Punti]", log[0]);
            Assert.Equal("SELECT * FROM [Punti]", log[1]);

            // A second connection while the first is open starts the log over; closed and opened
            // again it goes on logging, and disposed without Close its lines are on disk.
            string file = TestDatabase.CreaDatabase();
            DBDebugConnection prima = new DBDebugConnection(new SqliteConnection("Data Source=" + file));
            prima.Open();
            // Seconda is opened while prima is still open; its Open starts the log over.
            using (DBDebugConnection seconda = new DBDebugConnection(new SqliteConnection("Data Source=" + file)))
            {
                seconda.Open();
                seconda.Execute("DELETE FROM [Punti]");
                seconda.Close();
                seconda.Open();
                seconda.Query<long>("SELECT COUNT(*) FROM [Punti]");
            }
            // Only seconda's two statements remain. The Close and reopen kept the log going, and
            // leaving the using block without Close still left both lines on disk.
            Assert.Equal(new[] { "DELETE FROM [Punti]", "SELECT COUNT(*) FROM [Punti]" }, File.ReadAllLines("dbdebug.txt"));
            prima.Close();
        }
    }
}
