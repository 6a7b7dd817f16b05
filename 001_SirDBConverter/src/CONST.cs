/*
 * Holds fixed program values and picks the brand's application name and output file extension
 * once, in a static constructor that runs on the first use of CONST. The Access file filter,
 * default folders and Jet OLE DB connection string pieces never change. A database path placed
 * between ConnectionStringHead and ConnectionStringTail completes a connection string.
 */
using System;

namespace SirDBConverter
{
    public static class CONST
    {
        // Properies
        public static string AppName { get; private set; }
        public static string outputFileExtension { get; private set; }

        // Public Variables
        public static string Version = "1.0";
        public static int BuildNumber = 1;

        // Mibeza
        public static string Galvario_AppName = "Convertitore";
        public static string Galvario_FileExtention = ".elk";

        // Belbedex
        public static string Belbedex_AppName = "Convertitore";
        public static string Belbedex_FileExtention = ".umt";

        // General Read Path
        public static string DBFilePath = @"C:\";
        public static string DBFileExtension = "*.mdb";

        // General Save Path
        public static string JSONFilePath = @"C:\";

        // MSAcess Datasource Prefix
        public static readonly string ConnectionStringHead = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
        public static readonly string ConnectionStringTail = ";Persist Security Info=False;";

        static CONST()
        {
            // Only a Brand equal to "mibeza" in any letter case takes the first branch; every
            // other value, blank included, gets the Belbedex values. A null Brand would throw here,
            // and CONST would then fail on every use.
            if (Settings.Settings.Brand.ToLower() == "mibeza")
            {
                AppName = Galvario_AppName;
                outputFileExtension = Galvario_FileExtention;
            }
            else
            {
                AppName = Belbedex_AppName;
                outputFileExtension = Belbedex_FileExtention;
            }
        }
    }
}
