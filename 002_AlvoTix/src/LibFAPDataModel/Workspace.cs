/*
 * Holds one WorkspaceDB context for the whole process, created lazily under a lock.
 * GetDatabaseData opens the database with the given connection string, calls FromAccess, closes it
 * even when FromAccess throws, and returns the Root count. GetDatabase and CloseDatabase only open
 * and close the connection.
 */
using AccessDataModel;

namespace LibFAPDataModel
{
    public class Workspace
    {
        #region Database Context
        public WorkspaceDB DbAccessContext;

        private Workspace()
        {
            DbAccessContext = new WorkspaceDB();
        }

        public int GetDatabaseData(string connection_string)
        {
            DbAccessContext.OpenDatabase(connection_string);
            try
            {
                DbAccessContext.FromAccess();
            }
            finally
            {
                DbAccessContext.Close();
            }

            return DbAccessContext.Root.Count;
        }
        #endregion

        #region ThreadSafe singleton

        //implementing thread-safe singleton pattern
        private static Workspace instance = null;

        private static readonly object _lock = new object();

        public static Workspace GetInstance()
        {
            // Concurrent first calls share a single instance. Every call takes the lock, not only
            // the first.
            lock (_lock)
            {
                if (instance == null)
                {
                    instance = new Workspace();
                }

                return instance;
            }
        }
        #endregion

        public void GetDatabase(string connection_string)
        {
            DbAccessContext.OpenDatabase(connection_string);
        }

        public void CloseDatabase()
        {
            DbAccessContext.Close();
        }
    }
}
