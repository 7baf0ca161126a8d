/*
 * Edits one advance-payment row through a FormFiller bound to form.zaloha.xml and keyed by _id,
 * either for a row it first creates itself or for a given existing id. The caller picks the mode
 * with a ShowForm overload, which sets the fields that Load then reads before anything else
 * happens. Load adds the row in insert mode, selects it into the controls and then unlocks
 * recalculation. OK writes back through the same filler, and Closed decides from _insert and
 * _status whether to drop the row. Currency, rate and unit controls feed Prepocet, which shows the
 * amount converted to crowns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SOLNOVO.CP {
	/// <summary>
	/// Summary description for Zaloha.
	/// </summary>
	public class Zaloha : Form	{
		private GroupBox groupBox1;
		private Panel panel1;
		private Label label1;
		private Label label2;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label label9;
		private FlatControls.FlatRadioButton rKarta;
		private FlatControls.FlatRadioButton rPredem;
		private FlatControls.FlatRadioButton rHotove;
		private FlatControls.FlatRadioButton rZisk;
		private FlatControls.FlatRadioButton rNaklady;
		private FlatControls.FlatRadioButton rNoclezne;
		private FlatControls.FlatRadioButton rJizdne;
		private FlatControls.FlatButton buttonStorno;
		private FlatControls.FlatButton buttonOk;
		private FlatControls.FlatTextBox castka;
		private FlatControls.FlatComboBox comboMeny;
		private FlatControls.FlatComboBox comboUcel;
		private FlatControls.FlatTextBox kurs;
		private Label labelMena;
		private Label labelKc;
		private FlatControls.DateTimeSlicker datum;
		private FlatControls.FlatTextBox doklad;

		/// <summary>
		/// Set only in buttonOk_Click; both ShowForm overloads return it, and Zaloha_Closed reads
		/// it to tell OK apart from any other way of closing.
		/// </summary>
		private bool _status;
		private FormFiller _filler;
		private DateTime _datum;
		/// <summary>
		/// Used only in insert mode, as the argument of cp_zaloha_add.
		/// </summary>
		private int _prikaz;
        private int _id;
        private bool _insert;
		private bool _prepocet;
		private Label labelUcel;
		private Label labelZakolik;
		private FlatControls.FlatComboBox comboZakolik;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Zaloha()	{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Zaloha));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rKarta = new FlatControls.FlatRadioButton();
			this.rPredem = new FlatControls.FlatRadioButton();
			this.rHotove = new FlatControls.FlatRadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label7 = new System.Windows.Forms.Label();
			this.rZisk = new FlatControls.FlatRadioButton();
			this.rNaklady = new FlatControls.FlatRadioButton();
			this.rNoclezne = new FlatControls.FlatRadioButton();
			this.rJizdne = new FlatControls.FlatRadioButton();
			this.buttonStorno = new FlatControls.FlatButton();
			this.buttonOk = new FlatControls.FlatButton();
			this.castka = new FlatControls.FlatTextBox();
			this.comboMeny = new FlatControls.FlatComboBox();
			this.comboUcel = new FlatControls.FlatComboBox();
			this.comboZakolik = new FlatControls.FlatComboBox();
			this.kurs = new FlatControls.FlatTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelMena = new System.Windows.Forms.Label();
			this.labelKc = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.datum = new FlatControls.DateTimeSlicker();
			this.doklad = new FlatControls.FlatTextBox();
			this.labelUcel = new System.Windows.Forms.Label();
			this.labelZakolik = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rKarta);
			this.groupBox1.Controls.Add(this.rPredem);
			this.groupBox1.Controls.Add(this.rHotove);
			this.groupBox1.Controls.Add(this.panel1);
			this.groupBox1.Location = new System.Drawing.Point(8, 120);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(424, 152);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Způsob";
			// 
			// rKarta
			// 
			this.rKarta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rKarta.Location = new System.Drawing.Point(16, 64);
			this.rKarta.Name = "rKarta";
			this.rKarta.Size = new System.Drawing.Size(176, 24);
			this.rKarta.TabIndex = 3;
			this.rKarta.Text = "Úbytek z výpisu platební karty";
			this.rKarta.CheckedChanged += new System.EventHandler(this.rKarta_CheckedChanged);
			// 
			// rPredem
			// 
			this.rPredem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rPredem.Location = new System.Drawing.Point(16, 40);
			this.rPredem.Name = "rPredem";
			this.rPredem.TabIndex = 2;
			this.rPredem.Text = "Platba předem";
			this.rPredem.CheckedChanged += new System.EventHandler(this.rPredem_CheckedChanged);
			// 
			// rHotove
			// 
			this.rHotove.Checked = true;
			this.rHotove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rHotove.Location = new System.Drawing.Point(16, 16);
			this.rHotove.Name = "rHotove";
			this.rHotove.Size = new System.Drawing.Size(128, 24);
			this.rHotove.TabIndex = 1;
			this.rHotove.TabStop = true;
			this.rHotove.Text = "Záloha v hotovosti";
			this.rHotove.CheckedChanged += new System.EventHandler(this.rHotove_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.rZisk);
			this.panel1.Controls.Add(this.rNaklady);
			this.panel1.Controls.Add(this.rNoclezne);
			this.panel1.Controls.Add(this.rJizdne);
			this.panel1.Location = new System.Drawing.Point(202, 13);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(216, 128);
			this.panel1.TabIndex = 0;
			this.panel1.Visible = false;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(128, 16);
			this.label7.TabIndex = 4;
			this.label7.Text = "Na výdaje do kategorie:";
			// 
			// rZisk
			// 
			this.rZisk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rZisk.Location = new System.Drawing.Point(16, 96);
			this.rZisk.Name = "rZisk";
			this.rZisk.Size = new System.Drawing.Size(176, 24);
			this.rZisk.TabIndex = 3;
			this.rZisk.Text = "Nutné vedlejší výdaje ze zisku";
			// 
			// rNaklady
			// 
			this.rNaklady.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rNaklady.Location = new System.Drawing.Point(16, 72);
			this.rNaklady.Name = "rNaklady";
			this.rNaklady.Size = new System.Drawing.Size(192, 24);
			this.rNaklady.TabIndex = 2;
			this.rNaklady.Text = "Nutné vedlejší výdaje do nákladů";
			// 
			// rNoclezne
			// 
			this.rNoclezne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rNoclezne.Location = new System.Drawing.Point(16, 48);
			this.rNoclezne.Name = "rNoclezne";
			this.rNoclezne.Size = new System.Drawing.Size(80, 24);
			this.rNoclezne.TabIndex = 1;
			this.rNoclezne.Text = "Nocležné";
			// 
			// rJizdne
			// 
			this.rJizdne.Checked = true;
			this.rJizdne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rJizdne.Location = new System.Drawing.Point(16, 24);
			this.rJizdne.Name = "rJizdne";
			this.rJizdne.Size = new System.Drawing.Size(152, 24);
			this.rJizdne.TabIndex = 0;
			this.rJizdne.TabStop = true;
			this.rJizdne.Text = "Jízdné a místní přeprava";
			// 
			// buttonStorno
			// 
			this.buttonStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStorno.Location = new System.Drawing.Point(357, 344);
			this.buttonStorno.Name = "buttonStorno";
			this.buttonStorno.TabIndex = 1;
			this.buttonStorno.Text = "Storno";
			this.buttonStorno.Click += new System.EventHandler(this.buttonStorno_Click);
			// 
			// buttonOk
			// 
			this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOk.Location = new System.Drawing.Point(274, 344);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.TabIndex = 2;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// castka
			// 
			this.castka.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.castka.Location = new System.Drawing.Point(64, 8);
			this.castka.Name = "castka";
			this.castka.Size = new System.Drawing.Size(80, 20);
			this.castka.TabIndex = 3;
			this.castka.Text = "";
			this.castka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.castka.TextChanged += new System.EventHandler(this.castka_TextChanged);
			// 
			// comboMeny
			// 
			this.comboMeny.AllowDrop = true;
			this.comboMeny.Location = new System.Drawing.Point(152, 8);
			this.comboMeny.Name = "comboMeny";
			this.comboMeny.Size = new System.Drawing.Size(280, 21);
			this.comboMeny.TabIndex = 4;
			this.comboMeny.SelectedIndexChanged += new System.EventHandler(this.comboMeny_SelectedIndexChanged);
			// 
			// comboUcel
			// 
			this.comboUcel.AllowDrop = true;
			this.comboUcel.Items.AddRange(new object[] {
														   "Jízdenka",
														   "Letenka",
														   "Pohonné hmoty",
														   "Pojištění",
														   "Stravné",
														   "Ubytování"});
			this.comboUcel.Location = new System.Drawing.Point(64, 88);
			this.comboUcel.Name = "comboUcel";
			this.comboUcel.Size = new System.Drawing.Size(368, 21);
			this.comboUcel.TabIndex = 5;
			// 
			// comboZakolik
			// 
			this.comboZakolik.AllowDrop = true;
			this.comboZakolik.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboZakolik.Items.AddRange(new object[] {
															  "za 1",
															  "za 10",
															  "za 100",
															  "za 1000"});
			this.comboZakolik.Location = new System.Drawing.Point(152, 32);
			this.comboZakolik.Name = "flatComboBox3";
			this.comboZakolik.Size = new System.Drawing.Size(121, 21);
			this.comboZakolik.TabIndex = 19;
			this.comboZakolik.SelectedIndexChanged += new System.EventHandler(this.comboZakolik_SelectedIndexChanged);
			// 
			// kurs
			// 
			this.kurs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.kurs.Location = new System.Drawing.Point(64, 32);
			this.kurs.Name = "kurs";
			this.kurs.Size = new System.Drawing.Size(80, 20);
			this.kurs.TabIndex = 7;
			this.kurs.Text = "";
			this.kurs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.kurs.Visible = false;
			this.kurs.TextChanged += new System.EventHandler(this.kurs_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 24);
			this.label1.TabIndex = 9;
			this.label1.Text = "Částka:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 10;
			this.label2.Text = "Kurz:";
			// 
			// labelMena
			// 
			this.labelMena.Location = new System.Drawing.Point(280, 35);
			this.labelMena.Name = "labelMena";
			this.labelMena.Size = new System.Drawing.Size(152, 16);
			this.labelMena.TabIndex = 11;
			this.labelMena.Visible = false;
			// 
			// labelKc
			// 
			this.labelKc.Location = new System.Drawing.Point(8, 64);
			this.labelKc.Name = "labelKc";
			this.labelKc.Size = new System.Drawing.Size(296, 16);
			this.labelKc.TabIndex = 13;
			this.labelKc.Text = "Částka přepočítaná na Kč:";
			this.labelKc.Visible = false;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 92);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 16);
			this.label6.TabIndex = 14;
			this.label6.Text = "Účel:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 284);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(48, 16);
			this.label8.TabIndex = 15;
			this.label8.Text = "Datum:";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 312);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(120, 16);
			this.label9.TabIndex = 16;
			this.label9.Text = "Pokladní doklad číslo:";
			// 
			// datum
			// 
			this.datum.Checked = false;
			this.datum.Location = new System.Drawing.Point(128, 280);
			this.datum.Name = "datum";
			this.datum.ShowCheckBox = true;
			this.datum.Size = new System.Drawing.Size(136, 20);
			this.datum.TabIndex = 17;
			this.datum.Value = ((object)(resources.GetObject("datum.Value")));
			// 
			// doklad
			// 
			this.doklad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.doklad.Location = new System.Drawing.Point(128, 308);
			this.doklad.Name = "doklad";
			this.doklad.Size = new System.Drawing.Size(304, 20);
			this.doklad.TabIndex = 18;
			this.doklad.Text = "";
			// 
			// labelUcel
			// 
			this.labelUcel.Location = new System.Drawing.Point(16, 344);
			this.labelUcel.Name = "labelUcel";
			this.labelUcel.Size = new System.Drawing.Size(128, 24);
			this.labelUcel.TabIndex = 20;
			this.labelUcel.Visible = false;
			// 
			// labelZakolik
			// 
			this.labelZakolik.Location = new System.Drawing.Point(168, 344);
			this.labelZakolik.Name = "labelZakolik";
			this.labelZakolik.Size = new System.Drawing.Size(96, 24);
			this.labelZakolik.TabIndex = 21;
			this.labelZakolik.Visible = false;
			// 
			// Zaloha
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(442, 376);
			this.Controls.Add(this.labelZakolik);
			this.Controls.Add(this.labelUcel);
			this.Controls.Add(this.doklad);
			this.Controls.Add(this.datum);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.labelKc);
			this.Controls.Add(this.labelMena);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.kurs);
			this.Controls.Add(this.comboZakolik);
			this.Controls.Add(this.comboUcel);
			this.Controls.Add(this.comboMeny);
			this.Controls.Add(this.castka);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.buttonStorno);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Zaloha";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Záloha";
			this.Load += new System.EventHandler(this.Zaloha_Load);
			this.Closed += new System.EventHandler(this.Zaloha_Closed);
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Insert mode: the row is created in Load and deleted again when the dialog closes without
		/// OK, so cancelling leaves no record. Returns true only after OK.
		/// </summary>
		public bool ShowForm(int prikaz, DateTime datum) {
			_prikaz = prikaz;
			_datum = datum;
			_insert = true;
			ShowDialog();
			return _status;
		}

		/// <summary>
		/// Edit mode leaves _insert false, so Storno keeps the existing row.
		/// </summary>
		public bool ShowForm(int prikaz, DateTime datum, int id) {
			_prikaz = prikaz;
			_datum = datum;
			_id = id;
			ShowDialog();
			return _status;
		}

		private void Zaloha_Load(object sender, EventArgs e) {
			if( _insert ) {
				// The new row must exist before Select, which loads the form by this id.
				_id = Convert.ToInt32( Execution.Sql.ExecToValue( "cp_zaloha_add", new object[] { _prikaz } ) );
			}

			_filler = new FormFiller( this, "form.zaloha.xml" );
			_filler.Param( "id", _id );
			_filler.Select();
			// The stored purpose comes in the hidden label, which OK fills from the combo.
			comboUcel.Text = labelUcel.Text;

			// Must follow Select. Text other than "10", "100" or "1000" in labelZakolik selects
			// "za 1".
			JednotkaSet();

			// A date not yet stored is shown as the date passed to ShowForm, but left unchecked so
			// it does not count as entered.
			if( datum.Value == null ) {
				datum.Value = _datum;
				datum.Checked = false;
			}

			// A zero shown as ",00" is cleared so the field starts empty.
			if( castka.Text.Equals( ",00" ) ) { castka.Text = ""; }
			if( kurs.Text.Equals( ",00" ) ) { kurs.Text = ""; }

			// Enabled only now, so TextChanged events raised while the form is being filled do not
			// recalculate.
			_prepocet = true;
			Prepocet();
		}

		/// <summary>
		/// _status is set only after Update, so if Update throws, the dialog does not close through
		/// this handler.
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e) {
			// Purpose text and unit go into the hidden labels before Update runs.
			labelUcel.Text = comboUcel.Text;
			labelZakolik.Text = Jednotka();
			_filler.Update( "zaloha" );
			
			_status = true;
			Close();
		}

		private void buttonStorno_Click(object sender, EventArgs e) {
			Close();
		}

		private void Zaloha_Closed(object sender, EventArgs e) {
			// Closed fires for every way of closing, including the title bar button, so an insert
			// is removed unless OK set _status first.
			if( _insert && !_status ) {
				Execution.Sql.Execute( "cp_zaloha_del", new object[] { _id } );
			}
		}

		private void rHotove_CheckedChanged(object sender, EventArgs e) {
			// All three options share one rule: the category panel shows only for payment in
			// advance.
			rPredem_CheckedChanged( null, null );
		}

		private void rPredem_CheckedChanged(object sender, EventArgs e) {
			if( rPredem.Checked ) {
				panel1.Visible = true;
			} else {
				panel1.Visible = false;
			}
		}

		private void rKarta_CheckedChanged(object sender, EventArgs e) {
			rPredem_CheckedChanged( null, null );
		}

		private void comboMeny_SelectedIndexChanged(object sender, EventArgs e) {
			var item = comboMeny.SelectedItem as ListItem;
			// Name must hold at least three characters. An item whose Value is "100" hides the
			// rate fields.
			labelMena.Text = item.Name.Substring( 0, 3 );
			if( item.Value.Equals( "100" ) ) {				
				VisibleKurz( false );
			} else {
				VisibleKurz( true );
			}
		}

		/// <summary>
		/// Switches all the rate-related controls as one group; the amount, currency and purpose
		/// fields stay visible in both cases.
		/// </summary>
		private void VisibleKurz(bool visible) {
			kurs.Visible = visible;
			label2.Visible = visible;
			labelKc.Visible = visible;
			labelMena.Visible = visible;
			comboZakolik.Visible = visible;
		}

		/// <summary>
		/// Turns the unit combo's index into the stored unit text and is the inverse of
		/// JednotkaSet. An index of -1, meaning nothing is selected, also gives "1".
		/// </summary>
		private String Jednotka() {
			switch( comboZakolik.SelectedIndex ) {
				case 1:		return "10"; 
				case 2:		return "100"; 
				case 3:		return "1000";
				default:	return "1";
			}
		}

		private void JednotkaSet() {
			int index = 0;
			switch( labelZakolik.Text ) {
				case "10":		index = 1; break;
				case "100":		index = 2; break;
				case "1000":	index = 3; break;
				default:		
					index = 0; break;
			}
			comboZakolik.SelectedIndex = index;
		}

		/// <summary>
		/// Amount times rate divided by the unit, e.g. 250 at 27.5 per 100 gives 68.75. Empty or
		/// unparsable text leaves the label as it was.
		/// </summary>
		private void Prepocet() {
			if( !_prepocet ) {
				return;
			}
			try {
				// Both parses use the current culture, so the decimal separator typed must match
				// it. Any parse failure drops into the empty catch.
				double c = double.Parse( castka.Text );
				double k = double.Parse( kurs.Text );
				// j is at least 1, because Jednotka only returns 1, 10, 100 or 1000, so the
				// division cannot be by zero.
				double j = Convert.ToDouble( Jednotka() );
				c = (c * k) / j;

				// The "#.00" format drops a leading zero, so under a culture that uses a comma,
				// 0.5 prints as ",50" and 0 prints as ",00".
				labelKc.Text = "Částka přepočítaná na Kč: "
					+ c.ToString( "#.00" );
			} catch {}
		}

		private void castka_TextChanged(object sender, EventArgs e) {
			Prepocet();
		}

		private void kurs_TextChanged(object sender, EventArgs e) {
			Prepocet();
		}

		private void comboZakolik_SelectedIndexChanged(object sender, EventArgs e) {
			Prepocet();
		}
	}
}
