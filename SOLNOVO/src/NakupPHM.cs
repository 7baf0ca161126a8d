/*
 * Collects a total amount of fuel, a total price, a place and an LPG flag, plus a list of days
 * built by clicking dates in the calendar. It then records the purchase as one nakup_phm call per
 * listed day through Execution.Sql.Execute. Each call carries the firm and car ids from the
 * AutoInfo given to the constructor. Nothing is written until Vložit passes validation, and the
 * form closes after the last call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLNOVO
{
	/// <summary>
	/// One fuel purchase (for example a receipt or an invoice for several fill-ups) entered across
	/// several days of the log book: its litres and price are split evenly among the days picked.
	/// </summary>
	public class NakupPHM : System.Windows.Forms.Form
	{
		#region components section
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.MonthCalendar kalendar;
		private System.Windows.Forms.ListBox seznam;
		private FlatControls.FlatTextBox mnozstvi;
		private FlatControls.FlatTextBox cena;
		private FlatControls.FlatTextBox misto;
		private FlatControls.FlatCheckBox lpg;
		private FlatControls.FlatButton buttonIns;
		private FlatControls.FlatButton buttonStorno;
		private System.ComponentModel.Container components = null;
		#endregion

		/// <summary>
		/// Supplies FirmaID and AutoID for every stored row; it is set once in the constructor.
		/// </summary>
		AutoInfo _info;

		public NakupPHM(AutoInfo info)
		{
			_info = info;
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.kalendar = new System.Windows.Forms.MonthCalendar();
			this.seznam = new System.Windows.Forms.ListBox();
			this.mnozstvi = new FlatControls.FlatTextBox();
			this.cena = new FlatControls.FlatTextBox();
			this.misto = new FlatControls.FlatTextBox();
			this.lpg = new FlatControls.FlatCheckBox();
			this.buttonIns = new FlatControls.FlatButton();
			this.buttonStorno = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Množství celkem [l]:";
			// 
			// mnozstvi
			// 
			this.mnozstvi.Location = new System.Drawing.Point(128, 6);
			this.mnozstvi.Name = "mnozstvi";
			this.mnozstvi.Size = new System.Drawing.Size(80, 20);
			this.mnozstvi.TabIndex = 1;
			this.mnozstvi.Text = "";
			this.mnozstvi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Cena celkem [Kč]:";
			// 
			// cena
			// 
			this.cena.Location = new System.Drawing.Point(128, 30);
			this.cena.Name = "cena";
			this.cena.Size = new System.Drawing.Size(80, 20);
			this.cena.TabIndex = 3;
			this.cena.Text = "";
			this.cena.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(120, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Místo nákupu:";
			// 
			// misto
			// 
			this.misto.Location = new System.Drawing.Point(128, 54);
			this.misto.Name = "misto";
			this.misto.Size = new System.Drawing.Size(160, 20);
			this.misto.TabIndex = 5;
			this.misto.Text = "";
			// 
			// lpg
			// 
			this.lpg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lpg.Location = new System.Drawing.Point(128, 78);
			this.lpg.Name = "lpg";
			this.lpg.Size = new System.Drawing.Size(120, 16);
			this.lpg.TabIndex = 6;
			this.lpg.Text = "Nákup LPG";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(230, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "V kalendáři vyberte dny nákupu:";
			// 
			// kalendar
			// 
			this.kalendar.FirstDayOfWeek = System.Windows.Forms.Day.Monday;
			this.kalendar.Location = new System.Drawing.Point(8, 122);
			this.kalendar.MaxSelectionCount = 1;
			this.kalendar.Name = "kalendar";
			this.kalendar.ShowToday = false;
			this.kalendar.TabIndex = 8;
			this.kalendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.kalendar_DateSelected);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(248, 104);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(160, 16);
			this.label5.TabIndex = 9;
			this.label5.Text = "Dny (mazání klávesou DEL):";
			// 
			// seznam
			// 
			this.seznam.Location = new System.Drawing.Point(248, 122);
			this.seznam.Name = "seznam";
			this.seznam.Size = new System.Drawing.Size(120, 147);
			this.seznam.TabIndex = 10;
			this.seznam.KeyDown += new System.Windows.Forms.KeyEventHandler(this.seznam_KeyDown);
			// 
			// buttonIns
			// 
			this.buttonIns.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonIns.Location = new System.Drawing.Point(212, 280);
			this.buttonIns.Name = "buttonIns";
			this.buttonIns.Size = new System.Drawing.Size(75, 24);
			this.buttonIns.TabIndex = 11;
			this.buttonIns.Text = "Vložit";
			this.buttonIns.Click += new System.EventHandler(this.buttonIns_Click);
			// 
			// buttonStorno
			// 
			this.buttonStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStorno.Location = new System.Drawing.Point(293, 280);
			this.buttonStorno.Name = "buttonStorno";
			this.buttonStorno.Size = new System.Drawing.Size(75, 24);
			this.buttonStorno.TabIndex = 12;
			this.buttonStorno.Text = "Storno";
			this.buttonStorno.Click += new System.EventHandler(this.buttonStorno_Click);
			// 
			// NakupPHM
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(376, 312);
			this.Controls.Add(this.buttonStorno);
			this.Controls.Add(this.buttonIns);
			this.Controls.Add(this.seznam);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.kalendar);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lpg);
			this.Controls.Add(this.misto);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cena);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.mnozstvi);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NakupPHM";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Hromadný nákup PHM";
			this.ResumeLayout(false);

		}
		#endregion

		private void kalendar_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			// With MaxSelectionCount 1 only Start matters, and each click appends that day's
			// short-date text, which is sent to SQL as is. Clicking the same day twice lists it
			// twice and gives it two shares.
			seznam.Items.Add(e.Start.ToShortDateString());
		}

		private void seznam_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only the selected day is removed; with no selection, Delete does nothing.
			if(e.KeyCode == Keys.Delete && seznam.SelectedIndex != -1)
				seznam.Items.RemoveAt(seznam.SelectedIndex);
		}

		/// <summary>
		/// Each day gets the litres and the price divided by the number of days, rounded to
		/// hundredths; the last day takes what the rounding left, so the parts add up to the
		/// purchase.
		/// </summary>
		private void buttonIns_Click(object sender, System.EventArgs e)
		{
			double litry;
			decimal castka;
			if(seznam.Items.Count == 0)
			{
				MessageBox.Show("Nejsou vybrané dny nákupu.","Upozornění");
				return;
			}
			// Parsing uses the current culture. Litres must be above zero, while a price of zero
			// is allowed. The earlier check guarantees dny is at least 1 before the divisions
			// below.
			if(!Double.TryParse(mnozstvi.Text, out litry) || litry <= 0 || !Decimal.TryParse(cena.Text, out castka) || castka < 0)
			{
				MessageBox.Show("Zadejte množství a cenu nákupu.","Upozornění");
				return;
			}

			int dny = seznam.Items.Count;
			// Example: 10 l over 3 days gives 3.33 per day, and the last day gets 10 − 6.66 =
			// 3.34. A price of 100 gives 33.33, 33.33 and 33.34.
			double litryDen = Math.Round(litry / dny, 2);
			decimal castkaDen = Math.Round(castka / dny, 2);
			for(int i=0; i < dny; i++)
			{
				bool posledni = (i == dny - 1);
				// The last litre share is rounded again because double subtraction can leave tiny
				// fractions. The decimal price needs no second rounding.
				Execution.Sql.Execute("nakup_phm", _info.FirmaID, _info.AutoID, seznam.Items[i],
					posledni ? Math.Round(litry - litryDen * (dny - 1), 2) : litryDen,
					posledni ? castka - castkaDen * (dny - 1) : castkaDen,
					misto.Text, lpg.Checked);
			}
			Close();
		}

		private void buttonStorno_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
