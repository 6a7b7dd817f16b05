/*
 * Converts zone types to display names and back through one static type-to-name table, which the
 * static constructor fills.
 */
using System.Collections.Generic;
using System.Linq;

namespace AlvoTix.AppEngine.DataTypes
{
    public class ZonaTipoType
    {
        static Dictionary<Zona.Tipo_e, string> Types;

        public static List<string> GetTypeList()
        {
            return Types.Values.ToList();
        }

        /// <summary>
        /// Searches linearly by value and returns the first type whose name equals descr, or
        /// _99_ERROR when none matches.
        /// </summary>
        public static Zona.Tipo_e GetZoneType(string descr)
        {
            Zona.Tipo_e r = Zona.Tipo_e._99_ERROR;

            try
            {
                foreach (Zona.Tipo_e m in ZonaTipoType.Types.Keys)
                {
                    if (ZonaTipoType.Types[m] == descr)
                    {
                        r = m;
                        break;
                    }
                }
            }
            catch
            {
                r = Zona.Tipo_e._99_ERROR;
            }

            return r;
        }

        static ZonaTipoType()
        {
            Types = new Dictionary<Zona.Tipo_e, string>()
            {
                { Zona.Tipo_e._01_Antincendio, "Antincendio" },
                { Zona.Tipo_e._02_Tecnologico, "Tecnologica" },
            };
        }

        public static string GetName(Zona.Tipo_e t)
        {
            // Throws KeyNotFoundException for a type not in the table, and Zona.GetTypeName adds
            // no fallback.
            return Types[t];
        }
    }
}
