/*
 * Builds the main window's controls: the brand logo, the open and convert buttons, the name of the
 * picked database and the status strip. The controls are public fields so that the theme reaches
 * them.
 */
namespace SirDBConverter
{
    partial class SirDBConverter_Form
    {
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.PictureBox pictureBoxLogo;
        public System.Windows.Forms.Button buttonApri;
        public System.Windows.Forms.Label labelDatabase;
        public System.Windows.Forms.Button buttonConverti;
        public System.Windows.Forms.StatusStrip statusStrip;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.buttonApri = new System.Windows.Forms.Button();
            this.labelDatabase = new System.Windows.Forms.Label();
            this.buttonConverti = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // pictureBoxLogo
            //
            this.pictureBoxLogo.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(240, 60);
            this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            //
            // buttonApri
            //
            this.buttonApri.Location = new System.Drawing.Point(12, 90);
            this.buttonApri.Name = "buttonApri";
            this.buttonApri.Size = new System.Drawing.Size(200, 40);
            this.buttonApri.Text = "Apri database";
            this.buttonApri.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonApri.Click += new System.EventHandler(this.buttonApri_Click);
            //
            // labelDatabase
            //
            this.labelDatabase.Location = new System.Drawing.Point(12, 140);
            this.labelDatabase.Name = "labelDatabase";
            this.labelDatabase.Text = "Nessun database selezionato";
            //
            // buttonConverti
            //
            this.buttonConverti.Location = new System.Drawing.Point(12, 180);
            this.buttonConverti.Name = "buttonConverti";
            this.buttonConverti.Size = new System.Drawing.Size(200, 40);
            this.buttonConverti.Text = "Converti";
            this.buttonConverti.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonConverti.Click += new System.EventHandler(this.buttonConverti_Click);
            //
            // statusStrip
            //
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabel });
            this.statusStrip.Name = "statusStrip";
            //
            // toolStripStatusLabel
            //
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Spring = true;
            this.toolStripStatusLabel.Text = "Pronto";
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // SirDBConverter_Form
            //
            this.ClientSize = new System.Drawing.Size(520, 270);
            this.Controls.Add(this.pictureBoxLogo);
            this.Controls.Add(this.buttonApri);
            this.Controls.Add(this.labelDatabase);
            this.Controls.Add(this.buttonConverti);
            this.Controls.Add(this.statusStrip);
            this.Name = "SirDBConverter_Form";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
