/*
 * The converter as the program joins it: the themed main window, the conversion of a workspace into
 * the brand's file, the brand read from the configuration, and the theme's dispatch. The themes'
 * paths are relative, so every test runs in the folder of the copied resources.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AccessDataModel;
using AlvoTix.Tests;
using Newtonsoft.Json.Linq;
using SirDBConverter.Themes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SirDBConverter.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this constructor runs before each one.
    /// DBConvertTheme.ActiveTheme is static and most tests replace it, which is why the assembly
    /// turns off test parallelization: two tests must not swap the theme under each other.
    /// </summary>
    public class ConverterTests
    {
        public ConverterTests()
        {
            // Image.FromFile in the form's constructor resolves the themes' relative logo and
            // button paths against the current directory, so it is pinned to the folder holding
            // the copied resources.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // Fills Settings.Brand from this assembly's configuration before any test touches
            // CONST or builds a form. That configuration holds Mibeza, as the Mibeza assertions
            // below and the replacement in the Belbedex test show.
            new Settings.Settings();
        }

        [Fact]
        public void Form_OpensThemedForTheBrand()
        {
            using (SirDBConverter_Form form = new SirDBConverter_Form())
            {
                Assert.Equal("Convertitore 1.0", form.Text);
                Assert.IsType<MibezaTheme>(DBConvertTheme.ActiveTheme);
                Assert.Equal(MibezaTheme.MibezaColors.DarkGrey, form.statusStrip.BackColor);
                Assert.Equal(MibezaTheme.MibezaColors.MediumGrey, form.BackColor);
                // The window gets the theme's Form styling, not the generic Control one: no
                // AutoSize, and the brand icon (32x32) instead of the stock one (16x16 under Mono).
                Assert.False(form.AutoSize);
                Assert.Equal(new Size(32, 32), form.Icon.Size);
                Assert.Equal("Dosis", form.labelDatabase.Font.Name);
                Assert.NotNull(form.pictureBoxLogo.Image);
                Assert.NotNull(form.buttonConverti.Image);
                // Layout and painting measure the themed font; under Mono a private-collection font
                // throws here.
                Assert.True(form.labelDatabase.Font.Height > 0);
            }
        }

        [Fact]
        public void Converti_WritesEveryPointToTheBrandFile()
        {
            // Two rows in the same zone, with types 1 and 9, so the output's order and types can
            // be checked.
            string database = TestDatabase.CreaDatabase(new Punti { ID = 1, Tipo = 1, Zona = 2 }, new Punti { ID = 2, Tipo = 9, Zona = 2 });
            // The output sits beside the temporary database and takes the brand's extension.
            string output = Path.ChangeExtension(database, CONST.outputFileExtension);

            using (SirDBConverter_Form form = new SirDBConverter_Form())
            {
                // Converti returns the number of rows read, and the status text begins with that
                // number.
                Assert.Equal(2, form.Converti(database, output));
                Assert.StartsWith("2 ", form.toolStripStatusLabel.Text);
            }
            // Under the Mibeza brand the extension is ".elk"; the Belbedex test expects ".umt"
            // instead.
            Assert.Equal(".elk", Path.GetExtension(output));
            JArray punti = JArray.Parse(File.ReadAllText(output));
            // Each point's Tipo is written as an object whose Value holds the type number, and
            // points keep the ID order of the [Punti] query.
            Assert.Equal(new[] { 1, 9 }, new[] { (int)punti[0]["Tipo"]["Value"], (int)punti[1]["Tipo"]["Value"] });
        }

        [Fact]
        public void Converti_WithNoDatabaseWritesNothingAndSaysSo()
        {
            // A fresh name that no file holds, so the final File.Exists proves that Converti wrote
            // nothing.
            string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".elk");

            using (SirDBConverter_Form form = new SirDBConverter_Form())
            {
                // No dialog ran, so DatabaseFile is still null and Converti returns 0 before it
                // reaches the try block.
                Assert.Equal(0, form.Converti(form.DatabaseFile, output));
                Assert.Equal("Selezionare prima un database", form.toolStripStatusLabel.Text);
            }
            Assert.False(File.Exists(output));
        }

        [Fact]
        public void Converti_ShowsTheErrorOfADatabaseThatCannotBeRead()
        {
            string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".elk");

            using (SirDBConverter_Form form = new SirDBConverter_Form())
            {
                // The database name points at a file that does not exist, so the load throws. The
                // catch block sets the count to 0 and puts the message in the status strip.
                Assert.Equal(0, form.Converti(output + ".mdb", output));
                Assert.StartsWith("Errore: ", form.toolStripStatusLabel.Text);
            }
            // Shows that the failure comes before File.WriteAllText.
            Assert.False(File.Exists(output));
        }

        [Fact]
        public void BrandBelbedexInTheConfigGivesItsThemeAndExtension()
        {
            // The program's own folder, with Brand = Belbedex in SirDBConverter.exe.config.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // Copies the program, its configuration and its resources, so that the copy runs like
            // an installed program.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            string config = Path.Combine(dir, "SirDBConverter.exe.config");
            // Only the brand value changes; everything else in the configuration stays the same.
            File.WriteAllText(config, File.ReadAllText(config).Replace("<value>Mibeza</value>", "<value>Belbedex</value>"));
            // A new AppDomain with its own base folder and configuration file. CONST's static
            // constructor has already run in the test domain with Mibeza, and it runs again here,
            // reading Belbedex.
            AppDomain dominio = AppDomain.CreateDomain("Belbedex", null, new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = config });
            try
            {
                // The program starts as a user starts it, and closes once its window is idle.
                dominio.DoCallBack(() => Application.Idle += LeggiFinestra);
                // Blocks until the program's message loop ends, which happens when LeggiFinestra
                // calls Application.Exit.
                dominio.ExecuteAssembly(Path.Combine(dir, "SirDBConverter.exe"));
                // The window title does not depend on the brand.
                Assert.Equal("Convertitore 1.0", dominio.GetData("titolo"));
                Assert.Equal(".umt", dominio.GetData("estensione"));
                Assert.Equal(typeof(BelbedexTheme).FullName, dominio.GetData("tema"));
            }
            finally
            {
                AppDomain.Unload(dominio);
            }
        }

        /// <summary>
        /// Runs in the child domain on the first idle event. It unhooks itself so that it runs only
        /// once, then stores strings with SetData, which the test reads back through GetData across
        /// the domain.
        /// </summary>
        static void LeggiFinestra(object sender, EventArgs e)
        {
            Application.Idle -= LeggiFinestra;
            // The program's main window is the only open form, so it is at index 0.
            AppDomain.CurrentDomain.SetData("titolo", Application.OpenForms[0].Text);
            AppDomain.CurrentDomain.SetData("estensione", CONST.outputFileExtension);
            AppDomain.CurrentDomain.SetData("tema", DBConvertTheme.ActiveTheme.GetType().FullName);
            Application.Exit();
        }

        /// <summary>
        /// Covers a brand with extra words, a brand in another letter case, and an empty brand. The
        /// empty brand falls back to the Mibeza theme.
        /// </summary>
        [Theory]
        [InlineData("Belbedex Italia", typeof(BelbedexTheme), "Resources/Logos/Belbedex_Logo.png")]
        [InlineData("MIBEZA", typeof(MibezaTheme), "Resources/Logos/Mibeza_Logo.png")]
        [InlineData("", typeof(MibezaTheme), "Resources/Logos/Mibeza_Logo.png")]
        public void DBConvertTheme_PicksTheThemeFromTheBrand(string brand, Type tema, string logo)
        {
            new DBConvertTheme(brand);

            Assert.IsType(tema, DBConvertTheme.ActiveTheme);
            Assert.Equal(logo, DBConvertTheme.ActiveTheme.GetLogoFileName());
            // The relative logo path resolves against the directory set in the constructor.
            Assert.True(File.Exists(logo));
        }

        [Fact]
        public void DBConvertTheme_ApplyDispatchesByRunTimeTypeAndWalksArrays()
        {
            new DBConvertTheme("Mibeza");
            SplitContainer split = new SplitContainer();
            TableLayoutPanel tabella = new TableLayoutPanel();
            // Stores the default color, to prove below that the table is left untouched.
            Color primaTabella = tabella.BackColor;
            Panel pannello = new Panel();
            Label etichetta = new Label();

            // Mixes controls, a nested array, an array of numbers and a string. Apply must theme
            // the controls, walk into the inner array and pass over the rest.
            DBConvertTheme.Apply(new object[] { split.Panel1, tabella, pannello, new object[] { etichetta }, new int[] { 1, 2 }, "testo" });

            // Panel1 is a SplitterPanel, and both it and TableLayoutPanel derive from Panel. The
            // three different results show that dispatch follows the most specific run-time type,
            // not the inherited Panel rule.
            Assert.Equal(MibezaTheme.MibezaColors.LightGrey, split.Panel1.BackColor);
            Assert.Equal(primaTabella, tabella.BackColor);
            Assert.Equal(MibezaTheme.MibezaColors.DarkGrey, pannello.BackColor);
            Assert.Same(MibezaTheme.MibezaFonts.Text, etichetta.Font);

            // ApplyTheme hands each public field, an array of numbers too, to the theme's own dispatcher.
            Campi campi = new Campi();
            // Campi is not a control; ApplyTheme reaches the Label through a public array field,
            // and the int[] field does not stop it.
            DBConvertTheme.ApplyTheme(campi);
            Assert.Same(MibezaTheme.MibezaFonts.Text, campi.Etichette[0].Font);
        }

        class Campi
        {
            public int[] Soglie = { 1, 2 };
            public Label[] Etichette = { new Label() };
        }
    }
}
