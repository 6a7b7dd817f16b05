/*
 * Makes the brand of SirDBConverter.exe.config readable from anywhere. Program builds one
 * Settings before anything reads CONST, whose static constructor needs Brand.
 */
namespace SirDBConverter.Settings
{
    public class Settings
    {
        public static string Brand { get; private set; }

        public Settings()
        {
            Brand = Properties.Settings.Default.Brand;
        }
    }
}
