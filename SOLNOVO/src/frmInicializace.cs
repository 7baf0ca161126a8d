/*
 * Splash form that runs the startup checks after it is shown. Load only starts a timer, and the
 * timer's first tick stops it, checks that three map files exist, calls
 * MainForm._limity.CheckVersion, shows any update notice or message, then closes the form. The
 * results live in MainForm._limity (MapMissing, Updates, Message), not on this form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using SOLNOVO;
using XmlServer.Providers;

namespace SOLNOVO
{
	public class frmInicializace : System.Windows.Forms.Form
	{
		#region Working with database
		public bool msdeState = false;
		/// <summary>
		/// Built from the machine name plus a fixed instance suffix; for example, machine PC1 gives
		/// PC1\FIDO.
		/// </summary>
		public string msdeName = Environment.MachineName.ToString()+"\\FIDO";
        #endregion

        #region Disposing, Creating
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Timer timerPostLoad;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components;

		public frmInicializace()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInicializace));
            this.timerPostLoad = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerPostLoad
            // 
            this.timerPostLoad.Tick += new System.EventHandler(this.timerPostLoad_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(0, 256);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(493, 23);
            this.panel1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(26, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(379, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Probíhá kontrola spuštění služby MS SQL serveru...";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // frmInicializace
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(493, 279);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmInicializace";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.frmInicializace_Activated);
            this.Load += new System.EventHandler(this.frmInicializace_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Form Load, Open

        private void frmInicializace_Load(object sender, System.EventArgs e)
        {
            // The checks are deferred to the timer so that Load returns and the form can paint
            // first; the timer keeps its default interval.
            timerPostLoad.Enabled = true;
        }
         
        private void timerPostLoad_Tick(object sender, System.EventArgs e)
        {
            // Disabling the timer first makes the checks run once, because DoEvents below pumps
            // messages and could otherwise deliver another tick.
            timerPostLoad.Enabled = false;  
                //Start the post load processing...
                Application.DoEvents();

                Cursor.Current = Cursors.WaitCursor;

                label1.Text = "Probíhá kontrola základních mapových objektů...";
                // DoEvents lets the new status text paint before the file checks and the version
                // check block the thread.
                Application.DoEvents();
                // TrimEnd drops a trailing backslash of Execution.Path, so a doubled backslash is avoided
                // and a leading one is kept. For example "C:\App\" + "\mapy\..." becomes "C:\App\mapy\...".
                string _fileName = Execution.Path.TrimEnd('\\') + @"\mapy\Cesko-autoatlas.maplib";
                string _fileNameMaps = Execution.Path + @"\mapy\maps.bpl";
                string _fileNameObjects = Execution.Path + @"\mapy\objects.bpl";
 
                // All three files must exist; if any one is missing, MapMissing is set to true.
                if (System.IO.File.Exists(_fileName) && System.IO.File.Exists(_fileNameMaps) && System.IO.File.Exists(_fileNameObjects))
                {
                    MainForm._limity.MapMissing = false;
                }
                else
                {
                    MainForm._limity.MapMissing = true;
                }
             
                label1.Text = "Probíhá hledání dostupných aktualizací...";
                Application.DoEvents();
                MainForm._limity.CheckVersion();

                Cursor.Current = Cursors.Default;

                if (MainForm._limity.Updates)
                {
                    MessageBox.Show("Na serveru Firemní dopravy jsou k dispozici nové aktualizace. Spusťte aktualizaci aplikace v menu Nápověda.", "Informace uživateli");
                }

                // Message must be non-null here, since its Length is read without a check.
                if (MainForm._limity.Message.Length > 0)
                {
                    MessageBox.Show(MainForm._limity.Message, "Informace uživateli");
                }
        
                Close();
                base.Dispose();
        }

        private void cmdZavrit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clicking the status text closes the splash form.
        /// </summary>
        private void label1_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void frmInicializace_Activated(object sender, System.EventArgs e)
        {

        }
        #endregion
    }
}
