/*
 * Converts zone modes to display names and back using three static mode-to-name tables: one for
 * fire zones, one for technical zones and one covering all modes. The static constructor creates
 * all three empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace AlvoTix.AppEngine.DataTypes
{
    public class ZonaModoType
    {
        static Dictionary<Zona.Modo_e, string> TypeA;
        static Dictionary<Zona.Modo_e, string> TypeT;
        static Dictionary<Zona.Modo_e, string> TypeAll;

        static ZonaModoType()
        {
            TypeA = new Dictionary<Zona.Modo_e, string>();
            TypeT = new Dictionary<Zona.Modo_e, string>();
            TypeAll = new Dictionary<Zona.Modo_e, string>();
        }

        public static List<string> GetModeList(Zona.Tipo_e t)
        {
            // Every type other than _01_Antincendio, including _99_ERROR, gets the technical list.
            if (t == Zona.Tipo_e._01_Antincendio)
            {
                return TypeA.Select(x => x.Value).ToList();
            }
            else
            {
                return TypeT.Select(x => x.Value).ToList();
            }
        }

        /// <summary>
        /// Searches TypeAll by value and returns the first mode whose name equals descr, or
        /// _99_ERROR when none matches.
        /// </summary>
        public static Zona.Modo_e GetZoneModeType(string descr)
        {
            Zona.Modo_e r = Zona.Modo_e._99_ERROR;

            try
            {
                foreach (Zona.Modo_e m in ZonaModoType.TypeAll.Keys)
                {
                    if (ZonaModoType.TypeAll[m] == descr)
                    {
                        r = m;
                        break;
                    }
                }
            }
            catch
            {
                r = Zona.Modo_e._99_ERROR;
            }

            return r;
        }

        public static string GetName(Zona.Modo_e t)
        {
            // Indexes TypeAll directly, so a mode with no entry throws KeyNotFoundException.
            return TypeAll[t];
        }
    }
}
