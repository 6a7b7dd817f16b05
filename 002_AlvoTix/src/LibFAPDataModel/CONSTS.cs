/*
 * Holds fixed settings for database debugging and the Jet OLE DB connection string, plus a sorted
 * dictionary that pairs each integer key with two timed-activation values. The connection string
 * is built once from DatabaseFile, which points at the work copy of the database file. The
 * dictionary adds insert-or-overwrite helpers and ascending key views on top of SortedDictionary.
 */
using System.Collections.Generic;

namespace LibFAPDataModel
{
    public class CONSTS
    {
        public CONSTS()
        {
        }

        public static readonly bool DatabaseDEBUG = false;
        public static readonly bool DatabaseSynch = true;

        /// <summary>
        /// Static readonly fields are initialized in textual order, so DatabaseFileWork must stay
        /// declared before DatabaseFile and ConnectionString, which read it.
        /// </summary>
        public static readonly string DatabaseFileOrig = @"C:\tmp\workspace1.mdb";
        public static readonly string DatabaseFileWork = @"C:\tmp\workspace1WORK.mdb";
        public static readonly string DatabaseFile = DatabaseFileWork;
        public static readonly string ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DatabaseFile + ";Persist Security Info=False;";

        public static int MAX_TEL_NUM = 4;
        public static int MAX_NUM_AT_CMD = 3;
    }

    // dizionario ordinato
    public class MyDictionary : SortedDictionary<int, (AlvoTix.AppEngine.DataTypes.Punto_03ModuloUscita.AttivazionteTemporizzata_e, AlvoTix.AppEngine.DataTypes.Punto_03ModuloUscita.AttivazionteTemporizzata_e)>
    {
        // questo metodo restituisce il minimo valore di chiave presente nel dizionario
        public int Min
        {
            get
            {
                // Starts at int.MaxValue, so an empty dictionary returns int.MaxValue. Otherwise
                // the result equals the first key, because SortedDictionary keeps keys in
                // ascending order.
                int idx = int.MaxValue;

                foreach (int i in this.Keys)
                {
                    if (i < idx)
                    {
                        idx = i;
                    }
                }

                return idx;
            }
        }

        public IEnumerable<int> IDX
        {
            // Keys in ascending order, as SortedDictionary enumerates them.
            get
            {
                return this.Keys;
            }
        }

        /// <summary>
        /// Adds the key with both values set to NO_TIME_ACT. An existing key keeps its current
        /// pair.
        /// </summary>
        public void Add(int Key)
        {
            if (ContainsKey(Key) == false)
            {
                Add(Key, (
                    AlvoTix.AppEngine.DataTypes.Punto_03ModuloUscita.AttivazionteTemporizzata_e.NO_TIME_ACT,
                    AlvoTix.AppEngine.DataTypes.Punto_03ModuloUscita.AttivazionteTemporizzata_e.NO_TIME_ACT
                    ));
            }
        }

        /// <summary>
        /// Inserts or overwrites: a new key is added, and an existing key has its pair replaced
        /// through Set.
        /// </summary>
        public void Add(int Key, AlvoTix.AppEngine.DataTypes.Punto_03ModuloUscita.AttivazionteTemporizzata_e V1, AlvoTix.AppEngine.DataTypes.Punto_03ModuloUscita.AttivazionteTemporizzata_e V2)
        {
            if (ContainsKey(Key) == false)
            {
                Add(Key, (V1, V2));
            }
            else
            {
                Set(Key, V1, V2);
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the key is absent, and true after replacing the
        /// pair.
        /// </summary>
        public bool Set(int Key, AlvoTix.AppEngine.DataTypes.Punto_03ModuloUscita.AttivazionteTemporizzata_e V1, AlvoTix.AppEngine.DataTypes.Punto_03ModuloUscita.AttivazionteTemporizzata_e V2)
        {
            bool r = false;
            if (ContainsKey(Key) == true)
            {
                this[Key] = (V1, V2);
                r = true;
            }

            return r;
        }

        /// <summary>
        /// Scans the keys one by one and gives the same answer as ContainsKey.
        /// </summary>
        public bool Contains(int Key)
        {
            bool b = false;
            foreach (int i in this.Keys)
            {
                if (i == Key)
                {
                    b = true;
                    break;
                }
            }

            return b;
        }

        /// <summary>
        /// Returns a new list of the keys in ascending order. Changing the list does not affect the
        /// dictionary.
        /// </summary>
        public List<int> GetZones()
        {
            List<int> l = new List<int>();

            foreach (int i in this.Keys)
            {
                l.Add(i);
            }

            return l;
        }
    }
}
