/*
 * Starts the converter: builds the settings object, then runs the main form's message loop until
 * that form closes.
 */
using SirDBConverter.Settings;
using System;
using System.Windows.Forms;

namespace SirDBConverter
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Settings.Settings s = new Settings.Settings();
            Application.EnableVisualStyles();
            // Must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SirDBConverter_Form());
        }
    }
}
