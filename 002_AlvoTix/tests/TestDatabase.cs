/*
 * Makes workspace databases for the tests of both parts: an SQLite file laid out by Workspace.sql,
 * which the OLE DB stand-in opens as the Access workspace.
 */
using System;
using System.IO;
using AccessDataModel;
using Dapper;
using Microsoft.Data.Sqlite;

namespace AlvoTix.Tests
{
    public static class TestDatabase
    {
        /// <summary>
        /// A new workspace database holding the given [Punti] rows.
        /// </summary>
        public static string CreaDatabase(params Punti[] righe)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb");
            using (SqliteConnection db = new SqliteConnection("Data Source=" + file))
            {
                db.Open();
                db.Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Workspace.sql")));
                db.Execute("INSERT INTO [Punti] VALUES (@ID, @Linea, @Tipo, @Stato, @Zona, @Config, @Peso, @Bitmap0, @Bitmap1, @ModoAttuatore, " +
                           "@LocateInfo, @Measure1, @Measure2, @Timer1, @Timer2, @CodiceFirmware, @ModuleFirmwareVersion)", righe);
            }
            return file;
        }
    }
}
