/*
 * Lets the user choose days on a calendar, fill in one set of trip fields and then insert that
 * trip into each listed day through a stored procedure, with a summary afterwards. The fields can
 * be prefilled from a route buffer that is shared with the route-picking dialog, which sets its
 * Full flag when a route was chosen. The Load handler builds the form filler before it first fills
 * the fields, because filling the combos goes through the filler. The radio buttons set a mode
 * number that is sent with every insert and chooses what happens to trips already in that time.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace SOLNOVO
{
	/// <summary>
	/// Summary description for JizdyInsert.
	/// </summary>
	public class JizdyInsert : System.Windows.Forms.Form
	{
		/// <summary>
		/// Supplies the company and car ids used for the filler parameter and for every insert
		/// call.
		/// </summary>
		AutoInfo _info;
		/// <summary>
		/// Route buffer handed in by the caller, possibly null; the route dialog writes its choice
		/// into this same object.
		/// </summary>
		TrasaBuffer _trasa;
		private FlatControls.FlatButton buttonOK;
		private FlatControls.FlatTextBox trasa;
		private FlatControls.FlatTextBox delka;
		private System.Windows.Forms.DateTimePicker odjezd;
		private FlatControls.FlatComboBox ridic;
		private System.Windows.Forms.DateTimePicker prijezd;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ListBox seznam;
		private FlatControls.FlatButton buttonTrasa;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private FlatControls.FlatButton buttonClear;
		private FlatControls.FlatComboBox ucel;
		private FlatControls.FlatButton buttonIns;
		private System.Windows.Forms.RadioButton typ1;
		private System.Windows.Forms.RadioButton typ2;
		private System.Windows.Forms.RadioButton typ3;
		private System.Windows.Forms.MonthCalendar kalendar;
		/// <summary>
		/// Null until the Load handler creates it.
		/// </summary>
		private FormFiller _filler;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Starts at 1 to match typ1, which is checked by default.
		/// </summary>
		int _typ = 1;

		/// <summary>
		/// The arguments are only stored here; nothing reads them until the Load handler runs,
		/// after InitializeComponent has built the controls.
		/// </summary>
		public JizdyInsert(AutoInfo info, TrasaBuffer trasa)
		{
			//
			// Required for Windows Form Designer support
			//
			_info = info;
			_trasa = trasa;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(JizdyInsert));
			this.kalendar = new System.Windows.Forms.MonthCalendar();
			this.buttonOK = new FlatControls.FlatButton();
			this.trasa = new FlatControls.FlatTextBox();
			this.ucel = new FlatControls.FlatComboBox();
			this.ridic = new FlatControls.FlatComboBox();
			this.delka = new FlatControls.FlatTextBox();
			this.odjezd = new System.Windows.Forms.DateTimePicker();
			this.prijezd = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.seznam = new System.Windows.Forms.ListBox();
			this.buttonTrasa = new FlatControls.FlatButton();
			this.buttonIns = new FlatControls.FlatButton();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.typ1 = new System.Windows.Forms.RadioButton();
			this.typ2 = new System.Windows.Forms.RadioButton();
			this.typ3 = new System.Windows.Forms.RadioButton();
			this.buttonClear = new FlatControls.FlatButton();
			this.SuspendLayout();
			// 
			// kalendar
			// 
			this.kalendar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.kalendar.BoldedDates = new System.DateTime[] {
																  new System.DateTime(2002, 9, 26, 0, 0, 0, 0)};
			this.kalendar.CalendarDimensions = new System.Drawing.Size(4, 3);
			this.kalendar.FirstDayOfWeek = System.Windows.Forms.Day.Monday;
			this.kalendar.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.kalendar.Location = new System.Drawing.Point(0, 144);
			this.kalendar.MaxDate = new System.DateTime(System.DateTime.Now.Year, 12, 31, 0, 0, 0, 0);
			this.kalendar.MaxSelectionCount = 1;
			this.kalendar.MinDate = new System.DateTime(1995, 1, 1, 0, 0, 0, 0);
			this.kalendar.Name = "kalendar";
			this.kalendar.ScrollChange = 12;
			this.kalendar.ShowToday = false;
			this.kalendar.ShowTodayCircle = false;
			this.kalendar.ShowWeekNumbers = true;
			this.kalendar.TabIndex = 0;
			this.kalendar.TitleBackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(11)), ((System.Byte)(14)));
			this.kalendar.TitleForeColor = System.Drawing.Color.White;
			this.kalendar.TrailingForeColor = System.Drawing.Color.FromArgb(((System.Byte)(160)), ((System.Byte)(160)), ((System.Byte)(160)));
			this.kalendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.kalendar_DateSelected);
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.Location = new System.Drawing.Point(688, 117);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(96, 23);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "Storno";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// trasa
			// 
			this.trasa.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.trasa.Location = new System.Drawing.Point(47, 8);
			this.trasa.Name = "trasa";
			this.trasa.Size = new System.Drawing.Size(272, 20);
			this.trasa.TabIndex = 2;
			this.trasa.Text = "";
			// 
			// ucel
			// 
			this.ucel.AllowDrop = true;
			this.ucel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ucel.Location = new System.Drawing.Point(48, 37);
			this.ucel.Name = "ucel";
			this.ucel.Size = new System.Drawing.Size(272, 21);
			this.ucel.TabIndex = 20;
			// 
			// ridic
			// 
			this.ridic.AllowDrop = true;
			this.ridic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ridic.Location = new System.Drawing.Point(168, 66);
			this.ridic.Name = "ridic";
			this.ridic.Size = new System.Drawing.Size(152, 21);
			this.ridic.TabIndex = 4;
			// 
			// delka
			// 
			this.delka.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.delka.Location = new System.Drawing.Point(48, 66);
			this.delka.Name = "delka";
			this.delka.Size = new System.Drawing.Size(55, 20);
			this.delka.TabIndex = 5;
			this.delka.Text = "";
			this.delka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// odjezd
			// 
			this.odjezd.CustomFormat = "HH\':\'mm";
			this.odjezd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.odjezd.Location = new System.Drawing.Point(48, 95);
			this.odjezd.Name = "odjezd";
			this.odjezd.ShowUpDown = true;
			this.odjezd.Size = new System.Drawing.Size(55, 20);
			this.odjezd.TabIndex = 8;
			// 
			// prijezd
			// 
			this.prijezd.CustomFormat = "HH:mm";
			this.prijezd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.prijezd.Location = new System.Drawing.Point(168, 95);
			this.prijezd.Name = "prijezd";
			this.prijezd.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.prijezd.ShowUpDown = true;
			this.prijezd.Size = new System.Drawing.Size(56, 20);
			this.prijezd.TabIndex = 9;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(3, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "Trasa:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 16);
			this.label2.TabIndex = 11;
			this.label2.Text = "Účel:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(3, 68);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(39, 16);
			this.label3.TabIndex = 12;
			this.label3.Text = "Délka:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(120, 68);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 16);
			this.label4.TabIndex = 13;
			this.label4.Text = "Řidič:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(3, 97);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 16);
			this.label5.TabIndex = 14;
			this.label5.Text = "Odjezd:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(120, 97);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 15;
			this.label6.Text = "Příjezd:";
			// 
			// seznam
			// 
			this.seznam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.seznam.Location = new System.Drawing.Point(520, 35);
			this.seznam.Name = "seznam";
			this.seznam.Size = new System.Drawing.Size(152, 106);
			this.seznam.TabIndex = 16;
			this.seznam.KeyDown += new System.Windows.Forms.KeyEventHandler(this.seznam_KeyDown);
			// 
			// buttonTrasa
			// 
			this.buttonTrasa.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonTrasa.Location = new System.Drawing.Point(688, 9);
			this.buttonTrasa.Name = "buttonTrasa";
			this.buttonTrasa.Size = new System.Drawing.Size(96, 23);
			this.buttonTrasa.TabIndex = 17;
			this.buttonTrasa.Text = "Obvyklá trasa";
			this.buttonTrasa.Click += new System.EventHandler(this.buttonTrasa_Click);
			// 
			// buttonIns
			// 
			this.buttonIns.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonIns.Location = new System.Drawing.Point(688, 45);
			this.buttonIns.Name = "buttonIns";
			this.buttonIns.Size = new System.Drawing.Size(96, 23);
			this.buttonIns.TabIndex = 18;
			this.buttonIns.Text = "Vložit";
			this.buttonIns.Click += new System.EventHandler(this.buttonIns_Click);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(520, 7);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(168, 24);
			this.label7.TabIndex = 19;
			this.label7.Text = "Seznam dní. Jednotlivé položky můžete mazat klávesou DEL.";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(3, 128);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(496, 16);
			this.label8.TabIndex = 20;
			this.label8.Text = "V kalendáři vyberte dny, do kterých se má vložit jízda. Vybrané dny se objeví v se" +
				"znamu vpravo.";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(328, 7);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(192, 25);
			this.label9.TabIndex = 21;
			this.label9.Text = "Nachází-li se v daném dni a čase jiné jízdy, provede se následující akce:";
			// 
			// typ1
			// 
			this.typ1.Checked = true;
			this.typ1.Location = new System.Drawing.Point(336, 32);
			this.typ1.Name = "typ1";
			this.typ1.Size = new System.Drawing.Size(168, 24);
			this.typ1.TabIndex = 22;
			this.typ1.TabStop = true;
			this.typ1.Text = "Jízda se nevloží";
			this.typ1.CheckedChanged += new System.EventHandler(this.typ1_CheckedChanged);
			// 
			// typ2
			// 
			this.typ2.Location = new System.Drawing.Point(336, 56);
			this.typ2.Name = "typ2";
			this.typ2.Size = new System.Drawing.Size(168, 16);
			this.typ2.TabIndex = 23;
			this.typ2.Text = "Původní jízdy se vymažou";
			this.typ2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.typ2.CheckedChanged += new System.EventHandler(this.typ2_CheckedChanged);
			// 
			// typ3
			// 
			this.typ3.Location = new System.Drawing.Point(336, 52);
			this.typ3.Name = "typ3";
			this.typ3.Size = new System.Drawing.Size(168, 64);
			this.typ3.TabIndex = 24;
			this.typ3.Text = "Jízda se vloží, původní jízdy se posunou před a za jízdu tak, aby časy navazovaly";
			this.typ3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.typ3.CheckedChanged += new System.EventHandler(this.typ3_CheckedChanged);
			// 
			// buttonClear
			// 
			this.buttonClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonClear.Location = new System.Drawing.Point(688, 81);
			this.buttonClear.Name = "buttonClear";
			this.buttonClear.Size = new System.Drawing.Size(96, 23);
			this.buttonClear.TabIndex = 28;
			this.buttonClear.Text = "Smazat seznam";
			this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
			// 
			// JizdyInsert
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(240)), ((System.Byte)(240)));
			this.ClientSize = new System.Drawing.Size(794, 568);
			this.Controls.Add(this.typ1);
			this.Controls.Add(this.typ2);
			this.Controls.Add(this.typ3);
			this.Controls.Add(this.buttonClear);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.buttonIns);
			this.Controls.Add(this.buttonTrasa);
			this.Controls.Add(this.seznam);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.prijezd);
			this.Controls.Add(this.odjezd);
			this.Controls.Add(this.delka);
			this.Controls.Add(this.trasa);
			this.Controls.Add(this.ridic);
			this.Controls.Add(this.ucel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.kalendar);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "JizdyInsert";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Hromadné vkládání jízd";
			this.Load += new System.EventHandler(this.JizdyInsert_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void radioButton4_CheckedChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Only one day can be selected at a time, so each click adds one entry. Picking the same
		/// day again adds it again, and it is then inserted twice.
		/// </summary>
		private void kalendar_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			seznam.Items.Add(e.Start.ToShortDateString());
		}

		/// <summary>
		/// With no entry selected SelectedIndex is -1 and the key does nothing.
		/// </summary>
		private void seznam_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete && seznam.SelectedIndex != -1)
				seznam.Items.RemoveAt(seznam.SelectedIndex);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Close ends ShowDialog; disposing the modal form would keep Mono's dialog loop waiting.
			Close();
		}

		private void buttonTrasa_Click(object sender, System.EventArgs e)
		{
			if(_trasa == null)
				_trasa = new TrasaBuffer();

			// Clearing Full first means the fields are refilled only if the route dialog sets it
			// again. Otherwise a flag left over from an earlier pick would refill them after a
			// cancel.
			_trasa.Full = false;

			// The dialog gets the same buffer object, so whatever it sets is read back below
			// without any copying.
			SeznamTrasy obvkl	= new SeznamTrasy(_info,_trasa);
			obvkl.ShowDialog();
			if(_trasa.Full)
				FillControls();
		}

		private void FillControls()
		{
			int val = 0; // aux variable

			// A null buffer field shows as an empty box instead of failing on ToString.
			trasa.Text	= _trasa.Trasa	== null?"":_trasa.Trasa.ToString();
			delka.Text	= _trasa.Delka	== null?"":_trasa.Delka.ToString();

			#region Ucel
			// A null or zero purpose leaves the combo with nothing selected.
			if(_trasa.Ucel == null)
			{
				ucel.SelectedIndex	= -1;
				if(ucel.SelectedIndex != -1)
					ucel.SelectedIndex = -1;
			}
			else
			{
				// A nonzero id is handed to the filler by control name, which picks the matching
				// combo item.
				val	= Convert.ToInt32(_trasa.Ucel);
				if(val == 0)
				{
					ucel.SelectedIndex	= -1;
					if(ucel.SelectedIndex != -1)
						ucel.SelectedIndex = -1;
				}
				else
				{
					_filler.ControlValue("ucel",val,"combo");
				}
			}
			#endregion
			#region Ridic
			// The driver follows the same rules as the purpose: null or zero clears the selection.
			if(_trasa.Ridic == null)
			{
				ridic.SelectedIndex	= -1;
				if(ridic.SelectedIndex != -1)
					ridic.SelectedIndex = -1;
			}
			else
			{
				val = Convert.ToInt32(_trasa.Ridic);
				if(val == 0)
				{
					ridic.SelectedIndex	= -1;
					if(ridic.SelectedIndex != -1)
						ridic.SelectedIndex = -1;
				}
				else
				{
					_filler.ControlValue("ridic",val,"combo");
				}
			}
			#endregion

			// Only hours and minutes are shown, so the date part of this default does not matter.
			if(_trasa.Odjezd == null)
				odjezd.Value	=new DateTime(2005,1,1);
			else
				odjezd.Value	= Convert.ToDateTime(_trasa.Odjezd);

			// Arrival uses the same default as departure when the buffer has no value.
			if(_trasa.Prijezd == null)
				prijezd.Value	=new DateTime(2005,1,1);
			else
				prijezd.Value	= Convert.ToDateTime(_trasa.Prijezd);
		}

		private void buttonClear_Click(object sender, System.EventArgs e)
		{
			seznam.Items.Clear();
		}

		/// <summary>
		/// _filler must exist and load the combo lists before FillControls runs, because
		/// FillControls selects combo items through it.
		/// </summary>
		private void JizdyInsert_Load(object sender, System.EventArgs e)
		{
			// The company id must be set as a parameter before Select runs the loading.
			_filler = new FormFiller(this,"form.jizdyinsert.xml");
			_filler.Param("firma", _info.FirmaID);
			_filler.Select();

			// The caller may pass no buffer, so one is created here to give FillControls something
			// to read.
			if(_trasa == null)
				_trasa = new TrasaBuffer();

			FillControls();
		}

		/// <summary>
		/// Runs the stored procedure once per listed day and collects the returned texts into two
		/// lists for the summary. If a call returns no row, that day appears in neither list.
		/// </summary>
		private void buttonIns_Click(object sender, System.EventArgs e)
		{
			Queue ok		= new Queue();
			Queue notok		= new Queue();

			// An empty day list stops here with a warning, before any database call.
			if(seznam.Items.Count == 0)
			{
				MessageBox.Show("Není vybrané žádné datum vložení jízdy.","Upozornění");
				return;
			}

			for(int i=0; i < seznam.Items.Count; i++)
			{
				// Every call sends the same field values and mode; only the day differs, taken as
				// the short date text stored in the list. Purpose and driver are read through the
				// filler rather than from the combos.
				SqlDataReader read = Execution.Sql.ExecToRow("jizda_fromform",
					_info.FirmaID,_info.AutoID,trasa.Text,delka.Text,
					_filler.ControlValue("ucel"),
					_filler.ControlValue("ridic"),
					seznam.Items[i],odjezd.Value,prijezd.Value,_typ);

				if(read.Read())
				{
					// A zero in the first column means the trip was not inserted. The text in the
					// second column is what the summary shows.
					if(read.GetInt32(0) == 0)
						notok.Enqueue(read.GetString(1));
					else
						ok.Enqueue(read.GetString(1));
				}

				// The reader is closed on each pass before the next call opens a new one.
				read.Close();
			}

			// Both lists keep the order in which the days were listed.
			MsgInsJizdy msg	= new MsgInsJizdy(ok.ToArray(),notok.ToArray());
			msg.ShowDialog();
		}
		#region Radio Buttons

		private void typ1_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged also fires on the button being unchecked, so only the checked one
			// sets the mode.
			if(typ1.Checked)
				_typ = 1;
		}

		/// <summary>
		/// Mode 2 is the option labelled as deleting the existing trips.
		/// </summary>
		private void typ2_CheckedChanged(object sender, System.EventArgs e)
		{
			if(typ2.Checked)
				_typ = 2;
		}

		/// <summary>
		/// Mode 3 inserts the trip and shifts the existing trips before and after it so the times
		/// connect.
		/// </summary>
		private void typ3_CheckedChanged(object sender, System.EventArgs e)
		{
			if(typ3.Checked)
				_typ = 3;
		}
		#endregion
	}
}
