/*
 * The workspace database context. OpenDatabase opens the Access file through OLE DB, behind the
 * debug echo when CONSTS.DatabaseDEBUG is on and always behind FAPCrud. FromAccess reads every
 * [Punti] row, by ID, and replaces Root with the points Punto.Create builds from them.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using AlvoTix.AppEngine.DataTypes;
using Dapper;
using LibFAPDataModel;

namespace AccessDataModel
{
    public class WorkspaceDB
    {
        public List<Punto> Root = new List<Punto>();

        private FAPCrud Database;

        public void OpenDatabase(string connection_string)
        {
            IDbConnection connection = new OleDbConnection(connection_string);

            if (CONSTS.DatabaseDEBUG)
            {
                connection = new DBDebugConnection(connection);
            }

            Database = new FAPCrud(connection);
            Database.Open();
        }

        public void FromAccess()
        {
            Root = Database.Query<Punti>("SELECT * FROM [Punti] ORDER BY ID")
                .Select(p => Punto.Create(p.ID, p.Linea, (Punto.Tipo_e)p.Tipo, p.Stato, p.Zona, p.Config, p.Peso,
                                          p.Bitmap0, p.Bitmap1, p.ModoAttuatore, p.LocateInfo, p.Measure1, p.Measure2,
                                          p.Timer1, p.Timer2, p.CodiceFirmware, p.ModuleFirmwareVersion))
                .ToList();
        }

        public void Close()
        {
            Database.Close();
        }
    }
}
