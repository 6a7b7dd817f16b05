/*
 * Converts zone modes to display names and back using three static mode-to-name tables: one for
 * fire zones, one for technical zones and one covering all modes. The static constructor fills
 * all three.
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
            TypeAll = new Dictionary<Zona.Modo_e, string>()
            {
                { Zona.Modo_e.Alarm1, "Allarme 1" },
                { Zona.Modo_e.SingoloConsenso, "Singolo consenso" },
                { Zona.Modo_e.SingoloConsensoConTimer, "Singolo consenso con timer" },
                { Zona.Modo_e.MultiploConsenso, "Multiplo consenso" },
                { Zona.Modo_e.MultiploConsensoConTimer, "Multiplo consenso con timer" },
                { Zona.Modo_e.MultiploConsensoConReset, "Multiplo consenso con reset" },
                { Zona.Modo_e.Hotel, "Hotel" },
            };
            // Each type lists the modes that have a short name for it (A2..A7, T1..T6).
            TypeA = TypeAll.Where(x => Zona.GetShortName(Zona.Tipo_e._01_Antincendio, x.Key) != "").ToDictionary(x => x.Key, x => x.Value);
            TypeT = TypeAll.Where(x => Zona.GetShortName(Zona.Tipo_e._02_Tecnologico, x.Key) != "").ToDictionary(x => x.Key, x => x.Value);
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
