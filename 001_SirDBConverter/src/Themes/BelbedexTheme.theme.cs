/*
 * Implements the Belbedex brand look: the Mibeza palette, fonts and styling with the Belbedex logo.
 * The interface is named again so that its GetLogoFileName maps to the new one here.
 */
namespace SirDBConverter.Themes
{
    public class BelbedexTheme : MibezaTheme, IDBConvertTheme
    {
        public static new readonly string LogoFileName = @"Resources/Logos/Belbedex_Logo.png";

        public new string GetLogoFileName() => LogoFileName;
    }
}
