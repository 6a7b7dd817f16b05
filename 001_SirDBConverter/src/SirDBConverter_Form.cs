/*
 * The converter's main window. It themes itself for the brand, lets the user pick an Access
 * workspace database and converts it into the brand's JSON file, holding every point that the data
 * model loads. Converti does that work, for the convert button and for the tests alike.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LibFAPDataModel;
using Newtonsoft.Json;
using SirDBConverter.Themes;

namespace SirDBConverter
{
    public partial class SirDBConverter_Form : Form
    {
        /// <summary>
        /// The database picked with the open button; null until one is picked.
        /// </summary>
        public string DatabaseFile;

        public SirDBConverter_Form()
        {
            InitializeComponent();

            // The theme themes every public control field, then the form itself.
            new DBConvertTheme(Settings.Settings.Brand);
            DBConvertTheme.ApplyTheme(this);
            DBConvertTheme.Apply(this);

            Text = CONST.AppName + " " + CONST.Version;
            pictureBoxLogo.Image = Image.FromFile(DBConvertTheme.ActiveTheme.GetLogoFileName());
            buttonApri.Image = Image.FromFile(DBConvertTheme.ActiveTheme.GetUploadImageFileName());
            buttonConverti.Image = Image.FromFile(DBConvertTheme.ActiveTheme.GetDownloadImageFileName());
        }

        #region === Eventi ==========================================
        private void buttonApri_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                InitialDirectory = CONST.DBFilePath,
                Filter = "Database Access (" + CONST.DBFileExtension + ")|" + CONST.DBFileExtension
            };

            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                DatabaseFile = dialog.FileName;
                labelDatabase.Text = DatabaseFile;
            }
        }

        private void buttonConverti_Click(object sender, EventArgs e)
        {
            // The output file is asked for only once a database is picked; Converti refuses the
            // rest.
            string outputFile = null;
            if (DatabaseFile != null)
            {
                SaveFileDialog dialog = new SaveFileDialog
                {
                    InitialDirectory = CONST.JSONFilePath,
                    DefaultExt = CONST.outputFileExtension,
                    Filter = CONST.AppName + " (*" + CONST.outputFileExtension + ")|*" + CONST.outputFileExtension,
                    FileName = Path.GetFileNameWithoutExtension(DatabaseFile) + CONST.outputFileExtension
                };

                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                outputFile = dialog.FileName;
            }
            Converti(DatabaseFile, outputFile);
        }
        #endregion ==============================================

        #region === Public Method ===================================
        /// <summary>
        /// Loads databaseFile through the workspace and writes its points to outputFile as indented
        /// JSON. Returns the number of points, or 0 when no database is given or the work fails;
        /// the status strip says which.
        /// </summary>
        public int Converti(string databaseFile, string outputFile)
        {
            int count = 0;

            if (String.IsNullOrEmpty(databaseFile))
            {
                toolStripStatusLabel.Text = "Selezionare prima un database";
                return count;
            }

            try
            {
                count = Workspace.GetInstance().GetDatabaseData(CONST.ConnectionStringHead + databaseFile + CONST.ConnectionStringTail);
                File.WriteAllText(outputFile, JsonConvert.SerializeObject(Workspace.GetInstance().DbAccessContext.Root, Formatting.Indented));
                toolStripStatusLabel.Text = count + " punti convertiti in " + outputFile;
            }
            catch (Exception ex)
            {
                count = 0;
                toolStripStatusLabel.Text = "Errore: " + ex.Message;
            }

            return count;
        }
        #endregion ==============================================
    }
}
