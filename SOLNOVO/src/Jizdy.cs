/*
 * Shows one month of trip records for a chosen car and company in a grid, two rows per record, and
 * keeps the derived columns (odometer or engine-hour readings, tank, expenses, allowance) in step
 * with edits. A company change from MainForm runs CompanyCar, which reads the car's settings,
 * assigns the optional column indexes and builds each record pair through AddCompanyCarRow. Grid
 * events record the focused pair in _row and _column, flag edits, and at edit end call SaveRowToDB
 * and then the Vypocet routines, which need the saved record id and carry running totals through
 * neighbouring records. CarCompanyStats then raises JizdyMessages with warnings and summaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.XPath;

using WF2005;
using SG2005;
using SG2005.Cells;
using SG2005.DataModels;
using SG2005.VisualModels;

namespace SOLNOVO
{
	public class Jizdy : WF2005.Content
	{
		/// <summary>
		/// Raised by CarCompanyStats with the warning state and three summary texts, and by
		/// menuVlozitDoTras with RefillTrasy; every raise is skipped while there are no
		/// subscribers.
		/// </summary>
		public event JizdyMessagesEventHandler JizdyMessages;

		Grid grid1;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Column indexes used with every cell access; these start values are replaced in
		/// CompanyCar before any row is built, and an optional column's index is only meaningful
		/// while its feature flag is set.
		/// </summary>
		private int col_cas = 1;
		private int col_ucel = 2;
		private int col_ucel1 = 16;
		private int col_misto = 3;

		private int col_delka = 4;

		private int col_tacho = 5;
		private int col_nadrz = 6;
		private int col_vydaje = 7;
		private int col_nakup = 8;
		private int col_pumpa = 9;
		private int col_ridic = 10;
		private int col_poznamka = 11;

		private int col_prives = 12;

		private int col_jizda = 13;

		/// <summary>
		/// Engine hours take two adjacent columns: this index holds the norm combo, and the next
		/// index (col_motohodiny+1) holds the time values that feed the MTH counter.
		/// </summary>
		private int col_motohodiny = 14;

		/// <summary>
		/// With LPG the allowance also owns col_nahrada+1 for the LPG price, just as the purchase
		/// owns col_nakup+1 for the LPG checkbox.
		/// </summary>
		private int col_nahrada = 15;

		/// <summary>
		/// Even index of the top row of the focused record pair, set by OnFocusEntering; rows 0 and
		/// 1 are headers, so a data record has _row of 2 or more, and most handlers read and write
		/// _row and _row+1.
		/// </summary>
		int _row;
		/// <summary>
		/// True when focus sits on the lower (odd) row of the pair; OnEditEnded uses it to react to
		/// the price-per-litre cell but not to the computed allowance above it.
		/// </summary>
		bool _downrow;
		int _column;
		/// <summary>
		/// Set by every cell value change and cleared by OnEditEnded once the change has been
		/// saved, so an edit that ends without a change causes no database call.
		/// </summary>
		bool _valueChanged;

		/// <summary>
		/// Identify the loaded month; OnCompanyChanged sets them and the save, delete and reload
		/// paths pass them to the stored procedures.
		/// </summary>
		int _company;
		int _car;
		int _year;
		int _month;
		/// <summary>
		/// Selects calculation modes: 0 adds the per-km rate in VypocetNahrada, and 2 reads the
		/// tank start in CompanyCar and picks the "prehled" summary in CarCompanyStats.
		/// </summary>
		int _typ;

		// nastavení z nativů
		bool _nadrz;
		/// <summary>
		/// Feature flags and the two extra purpose captions come from the "sloupce" row in
		/// CompanyCar; each flag switches a column, or the lower-row cell of a column, on for this
		/// car and type.
		/// </summary>
		bool _nakup;
		bool _vydaje;
		bool _nahrada;
		bool _lpg;
		bool _lpgporucha;
		/// <summary>
		/// Upper bound from carproperty "lpgkm"; VypocetLPGKm copies at most this many km into the
		/// lower length cell unless _lpgporucha is set.
		/// </summary>
		int _lpgbenkm;
		bool _velikonoce;
		/// <summary>
		/// Day of month of the computed Monday; only meaningful while _velikonoce is true for the
		/// loaded month.
		/// </summary>
		int _velikonocePo;
		bool _delka;
		bool _jizda;
		bool _motohodiny;
		bool _motocount;
		bool _prives;
		bool _uceltext;
		bool _ucel1;
		bool _ucel2;
		string _ucel1Nazev;
		string _ucel2Nazev;
		/// <summary>
		/// Default departure time for a record that has none; only its time of day is used by
		/// VypocetCas.
		/// </summary>
		DateTime vyjezd;
		/// <summary>
		/// Only the hour and minute are used, as a break length in minutes added after the previous
		/// record's arrival on the same day.
		/// </summary>
		DateTime prestavka;
		decimal _nahrada_km;
		decimal _cena_phm;
		double _spotreba;
		/// <summary>
		/// Records dated on or before this value are built read-only; CarCompanyStats shows it only
		/// when it is later than the default CompanyCar assigns when the column is empty.
		/// </summary>
		DateTime uzaverka;
		decimal _cenaLPG;
		/// <summary>
		/// Multiplier for the per-km rate when the trailer box is ticked, for example 5.00 times
		/// 1.15 gives 5.75.
		/// </summary>
		double _zvyseni;
		/// <summary>
		/// Average speed in km per hour used when no route time is supplied; 90 km at 60 gives 1.5
		/// hours of driving.
		/// </summary>
		double rychlost = 60;
		/// <summary>
		/// Car's default driver id, 0 when none; UrcenyRidic puts it into a record whose driver is
		/// still blank.
		/// </summary>
		int _ridicID;

		/// <summary>
		/// Running engine-hours total shared by CompanyCar, AddCompanyCarRow and VypocetTachometr;
		/// each caller primes it with Set before walking the records, so its state depends on call
		/// order.
		/// </summary>
		private MTHCounter _mthCounter;

		/// <summary>
		/// Odometer warning state, set by CompanyCar and VypocetTachometr from the server's
		/// "kontrola" and "rozdil" values and reported by CarCompanyStats.
		/// </summary>
		bool _tachoerr;
		int _tachoerrDif;
		DateTime _tachoerrDate;

		/// <summary>
		/// From the carproperty "typceny" column; when true every VypocetNahrada run marks the fuel
		/// price as user-entered.
		/// </summary>
		bool _cenaZDokladu;

		#region Modely
		FlatHeader modelRowHeader;
		FlatHeader visualColHeader1;
		FlatHeader modelHeader;

		Common workLeftModel;
		Common workRightModel;

		Common weekLeftModel;
		Common weekRightModel;

		Common disLeftModel;
		Common disRightModel;

		/// <summary>
		/// Scratch references that AddCompanyCarRow points at the work, week or disabled set for
		/// the row being built, before it creates that row's cells.
		/// </summary>
		Common leftModel;
		Common rightModel;

		SG2005.VisualModels.CheckBox checkModel;
		SG2005.VisualModels.CheckBox workCheck;
		SG2005.VisualModels.CheckBox weekCheck;
		SG2005.VisualModels.CheckBox disCheck;
		#endregion

		#region DataModely
		/// <summary>
		/// Editors are shared by every cell that uses them; the plain variants have editing
		/// switched off and show computed values, the "Enabled" variants accept input.
		/// </summary>
		EditorTextBox currencyEditor;
		EditorTextBox doubleEditor;
		EditorTextBox doubleEditor1;
		EditorTextBox currencyEditorEnabled;
		EditorTextBox doubleEditorEnabled;
		EditorTextBoxNumeric numEditor;
		EditorTextBoxNumeric numEditorEnabled;

		/// <summary>
		/// One behaviour instance is attached to every data cell, so focus, value and edit-end
		/// events of the whole grid reach this class.
		/// </summary>
		SG2005.BehaviorModels.CustomEvents eventsBehavior;

		/// <summary>
		/// Rebuilt on each CompanyCar call from server lists, because purposes, drivers and norms
		/// depend on the company and car.
		/// </summary>
		EditorComboBox comboUcelyDescription;
		EditorComboBox comboRidicDescription;
		EditorComboBox comboNormyDescription;
		EditorComboBox comboMotoDescription;
		#endregion

		private System.Windows.Forms.ContextMenu gridMenu;
		private System.Windows.Forms.MenuItem menuAddRow;
		private System.Windows.Forms.MenuItem menuDelRow;
		private System.Windows.Forms.MenuItem menuSmerTrasy;
		private System.Windows.Forms.MenuItem menuCutData;
		private System.Windows.Forms.MenuItem menuCopyData;
		private System.Windows.Forms.MenuItem menuInsertData;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuJizdaZpet;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuTrasy;
		private System.Windows.Forms.MenuItem menuVlozitDoTras;
		private System.Windows.Forms.MenuItem menuNakupPHM;
		private System.Windows.Forms.MenuItem menuHromadneJizdy;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuTisk;
		private System.Windows.Forms.Label labelTypCeny;
		private System.ComponentModel.Container components = null;

		public Jizdy()
		{
			// MainForm's events are static, so these subscriptions keep the instance reachable
			// until Jizdy_Closing detaches them.
			MainForm.CompanyChanged += new MainForm.CompanyChangedEventHandler(OnCompanyChanged);
			MainForm.RouteNavigationChanged += new MainForm.RouteEventHandler(OnRouteChanged);
			MainForm.ActionRaised += new MainForm.ActionRaisedEventHandler(OnActionRaised);
			
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		private void Jizdy_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Removal works with fresh delegates because delegates for the same method and target
			// compare equal.
			MainForm.CompanyChanged -= new MainForm.CompanyChangedEventHandler(OnCompanyChanged);
			MainForm.RouteNavigationChanged -= new MainForm.RouteEventHandler(OnRouteChanged);
			MainForm.ActionRaised -= new MainForm.ActionRaisedEventHandler(OnActionRaised);
		}

		/// <summary>
		/// Builds the controls and the grid context menu; each menu item's Index matches its place
		/// in the AddRange list, and the print item with the separator before it stays hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Jizdy));
			this.grid1 = new SG2005.Grid();
			this.label1 = new System.Windows.Forms.Label();
			this.gridMenu = new System.Windows.Forms.ContextMenu();
			this.menuCutData = new System.Windows.Forms.MenuItem();
			this.menuCopyData = new System.Windows.Forms.MenuItem();
			this.menuInsertData = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuTisk = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuAddRow = new System.Windows.Forms.MenuItem();
			this.menuDelRow = new System.Windows.Forms.MenuItem();
			this.menuJizdaZpet = new System.Windows.Forms.MenuItem();
			this.menuSmerTrasy = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuTrasy = new System.Windows.Forms.MenuItem();
			this.menuVlozitDoTras = new System.Windows.Forms.MenuItem();
			this.menuNakupPHM = new System.Windows.Forms.MenuItem();
			this.menuHromadneJizdy = new System.Windows.Forms.MenuItem();
			this.labelTypCeny = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.AutoSizeMinHeight = 10;
			this.grid1.AutoSizeMinWidth = 10;
			this.grid1.AutoStretchColumnsToFitWidth = false;
			this.grid1.AutoStretchRowsToFitHeight = false;
			this.grid1.ContextMenuStyle = SG2005.ContextMenuStyle.DataGridContextMenu;
			this.grid1.CustomSort = false;
			this.grid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid1.GridToolTipActive = true;
			this.grid1.Location = new System.Drawing.Point(2, 50);
			this.grid1.Name = "grid1";
			this.grid1.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((((SG2005.GridSpecialKeys.Copy | SG2005.GridSpecialKeys.Paste) 
				| SG2005.GridSpecialKeys.Delete) 
				| SG2005.GridSpecialKeys.Clear) 
				| SG2005.GridSpecialKeys.Default) 
				| SG2005.GridSpecialKeys.CtrlShiftEnter) 
				| SG2005.GridSpecialKeys.Tab) 
				| SG2005.GridSpecialKeys.CursorMovement) 
				| SG2005.GridSpecialKeys.CtrlCursorMovement) 
				| SG2005.GridSpecialKeys.HomeEnd) 
				| SG2005.GridSpecialKeys.CtrlHomeEnd) 
				| SG2005.GridSpecialKeys.PageUpDown));
			this.grid1.Size = new System.Drawing.Size(732, 409);
			this.grid1.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(11)), ((System.Byte)(14)));
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label1.Location = new System.Drawing.Point(2, 2);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(732, 32);
			this.label1.TabIndex = 5;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gridMenu
			// 
			this.gridMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuCutData,
																					 this.menuCopyData,
																					 this.menuInsertData,
																					 this.menuItem2,
																					 this.menuTisk,
																					 this.menuItem4,
																					 this.menuAddRow,
																					 this.menuDelRow,
																					 this.menuJizdaZpet,
																					 this.menuSmerTrasy,
																					 this.menuItem1,
																					 this.menuTrasy,
																					 this.menuVlozitDoTras,
																					 this.menuNakupPHM,
																					 this.menuHromadneJizdy});
			// 
			// menuCutData
			// 
			this.menuCutData.Index = 0;
			this.menuCutData.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.menuCutData.Text = "Vyjmout";
			this.menuCutData.Click += new System.EventHandler(this.menuCutData_Click);
			// 
			// menuCopyData
			// 
			this.menuCopyData.Index = 1;
			this.menuCopyData.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.menuCopyData.Text = "Kopírovat";
			this.menuCopyData.Click += new System.EventHandler(this.menuCopyData_Click);
			// 
			// menuInsertData
			// 
			this.menuInsertData.Index = 2;
			this.menuInsertData.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.menuInsertData.Text = "Vložit";
			this.menuInsertData.Click += new System.EventHandler(this.menuInsertData_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 3;
			this.menuItem2.Text = "-";
			// 
			// menuTisk
			// 
			this.menuTisk.Index = 4;
			this.menuTisk.Text = "Tisk / Export";
			this.menuTisk.Visible = false;
			this.menuTisk.Click += new System.EventHandler(this.menuTisk_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 5;
			this.menuItem4.Text = "-";
			this.menuItem4.Visible = false;
			// 
			// menuAddRow
			// 
			this.menuAddRow.Index = 6;
			this.menuAddRow.Shortcut = System.Windows.Forms.Shortcut.CtrlIns;
			this.menuAddRow.Text = "Vložit prázdný řádek";
			this.menuAddRow.Click += new System.EventHandler(this.menuAddRow_Click);
			// 
			// menuDelRow
			// 
			this.menuDelRow.Index = 7;
			this.menuDelRow.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
			this.menuDelRow.Text = "Smazat záznam";
			this.menuDelRow.Click += new System.EventHandler(this.menuDelRow_Click);
			// 
			// menuJizdaZpet
			// 
			this.menuJizdaZpet.Index = 8;
			this.menuJizdaZpet.Shortcut = System.Windows.Forms.Shortcut.CtrlJ;
			this.menuJizdaZpet.Text = "Vložit zpáteční jízdu";
			this.menuJizdaZpet.Click += new System.EventHandler(this.menuJizdaZpet_Click);
			// 
			// menuSmerTrasy
			// 
			this.menuSmerTrasy.Index = 9;
			this.menuSmerTrasy.Shortcut = System.Windows.Forms.Shortcut.CtrlB;
			this.menuSmerTrasy.Text = "Obrátit směr trasy";
			this.menuSmerTrasy.Click += new System.EventHandler(this.menuSmerTrasy_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 10;
			this.menuItem1.Text = "-";
			// 
			// menuTrasy
			// 
			this.menuTrasy.Index = 11;
			this.menuTrasy.Text = "Obvyklé trasy";
			this.menuTrasy.Click += new System.EventHandler(this.menuTrasy_Click);
			// 
			// menuVlozitDoTras
			// 
			this.menuVlozitDoTras.Index = 12;
			this.menuVlozitDoTras.Text = "Vložit do obvyklých tras";
			this.menuVlozitDoTras.Click += new System.EventHandler(this.menuVlozitDoTras_Click);
			// 
			// menuNakupPHM
			// 
			this.menuNakupPHM.Index = 13;
			this.menuNakupPHM.Text = "Hromadný nákup PHM";
			this.menuNakupPHM.Click += new System.EventHandler(this.menuNakupPHM_Click);
			// 
			// menuHromadneJizdy
			// 
			this.menuHromadneJizdy.Index = 14;
			this.menuHromadneJizdy.Text = "Hromadné vkládání jízd";
			this.menuHromadneJizdy.Click += new System.EventHandler(this.menuHromadneJizdy_Click);
			// 
			// labelTypCeny
			// 
			this.labelTypCeny.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(11)), ((System.Byte)(14)));
			this.labelTypCeny.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTypCeny.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.labelTypCeny.Location = new System.Drawing.Point(2, 34);
			this.labelTypCeny.Name = "labelTypCeny";
			this.labelTypCeny.Size = new System.Drawing.Size(732, 16);
			this.labelTypCeny.TabIndex = 6;
			// 
			// Jizdy
			// 
			this.AllowedStates = WF2005.ContentStates.Freezed;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(736, 461);
			this.Controls.Add(this.grid1);
			this.Controls.Add(this.labelTypCeny);
			this.Controls.Add(this.label1);
			this.DockPadding.All = 2;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Jizdy";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Jizdy_Closing);
			this.Load += new System.EventHandler(this.Jizdy_Load);
			this.ResumeLayout(false);

		}

		private void Jizdy_Load(object sender, System.EventArgs e)
		{
			// The copy buffer and the models built here are assigned to cells by CompanyCar and
			// AddCompanyCarRow, so those calls rely on Load having run first.
			_copyBuffer = new RowCopyBuffer();

			grid1.ContextMenu = gridMenu;
			
			//NORMAL velice pohodlny rezim
			grid1.Selection.SelectionMode = SG2005.GridSelectionMode.Block;
			RectangleBorder border = grid1.Selection.Border;
			border.SetWidth(1);
			grid1.Selection.Border = border;
			grid1.Selection.BorderMode = SelectionBorderMode.Inside;	//Ohraniceni obdelníku kolem výberu

			// Replaces the key set given in InitializeComponent, dropping Copy, Paste, Clear, Tab
			// and CtrlShiftEnter; cut, copy and paste then reach the menu handlers through their
			// Ctrl+X, Ctrl+C and Ctrl+V shortcuts.
			grid1.SpecialKeys = GridSpecialKeys.Default | GridSpecialKeys.Delete |
				GridSpecialKeys.CursorMovement | GridSpecialKeys.CtrlCursorMovement |
				GridSpecialKeys.HomeEnd | GridSpecialKeys.CtrlHomeEnd |
				GridSpecialKeys.PageUpDown;

			// The shared FlatHeader models are cloned and the clones recoloured, leaving the
			// library's static instances unchanged.
			modelRowHeader = ((FlatHeader)FlatHeader.RowHeader.Clone(false));
			modelRowHeader.BackColor = Color.FromArgb(248,231,231);
			visualColHeader1 = ((FlatHeader)FlatHeader.ColumnHeader.Clone(false));
			visualColHeader1.BackColor = Color.FromArgb(248,231,231);
			visualColHeader1.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleLeft;
			modelHeader = ((FlatHeader)FlatHeader.Default.Clone(false));
			modelHeader.BackColor = Color.FromArgb(248,231,231);

			// Three colour sets are built: white for work days, pale red for the rows flagged as
			// week days, and darker red with grey text for disabled rows, each in a left- and a
			// right-aligned variant.
			workLeftModel = new SG2005.VisualModels.Common(false);
			workLeftModel.BackColor = Color.FromArgb(255,255,255);
			workLeftModel.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleLeft;
			workLeftModel.WordWrap = true;

			weekLeftModel = new SG2005.VisualModels.Common(false);
			weekLeftModel.BackColor = Color.FromArgb(255,240,240);
			weekLeftModel.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleLeft;
			weekLeftModel.WordWrap = true;

			disLeftModel = new SG2005.VisualModels.Common(false);
			disLeftModel.BackColor = Color.FromArgb(248,175,175);
			disLeftModel.ForeColor = Color.FromArgb(120,120,120);
			disLeftModel.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleLeft;
			disLeftModel.WordWrap = true;

			workRightModel = new SG2005.VisualModels.Common(false);
			workRightModel.BackColor = Color.FromArgb(255,255,255);
			workRightModel.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleRight;
			workRightModel.WordWrap = true;

			weekRightModel = new SG2005.VisualModels.Common(false);
			weekRightModel.BackColor = Color.FromArgb(255,240,240);
			weekRightModel.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleRight;
			weekRightModel.WordWrap = true;

			disRightModel = new SG2005.VisualModels.Common(false);
			disRightModel.BackColor = Color.FromArgb(248,175,175);
			disRightModel.ForeColor = Color.FromArgb(120,120,120);
			disRightModel.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleRight;
			disRightModel.WordWrap = true;

			workCheck = new SG2005.VisualModels.CheckBox(false);
			workCheck.BackColor = Color.FromArgb(255,255,255);

			weekCheck = new SG2005.VisualModels.CheckBox(false);
			weekCheck.BackColor = Color.FromArgb(255,240,240);

			disCheck = new SG2005.VisualModels.CheckBox(false);
			disCheck.BackColor = Color.FromArgb(248,175,175);
			disCheck.ForeColor = Color.FromArgb(120,120,120);

			currencyEditor = new SG2005.DataModels.EditorTextBox(typeof(decimal));
			currencyEditor.EnableEdit = false;
			currencyEditor.TypeConverter = ((TypeConverter)(new SL2005.ComponentModel.Converter.CurrencyTypeConverter(typeof(decimal))));
			currencyEditor.AllowNull = true;

			currencyEditorEnabled = new SG2005.DataModels.EditorTextBox(typeof(decimal));
			currencyEditorEnabled.EnableEdit = true;
			currencyEditorEnabled.TypeConverter = ((TypeConverter)(new SL2005.ComponentModel.Converter.CurrencyTypeConverter(typeof(decimal))));
			currencyEditorEnabled.AllowNull = true;
			currencyEditorEnabled.EditableMode = SG2005.EditableMode.Default;

			// The "#.00" format gives two decimals, so 12.345 shows as "12.35"; the same converter
			// instance is shared by doubleEditor and doubleEditorEnabled.
			SL2005.ComponentModel.Converter.NumberTypeConverter doubleConverter = new SL2005.ComponentModel.Converter.NumberTypeConverter(typeof(double));
			doubleConverter.Format = "#.00";
			doubleEditor = new SG2005.DataModels.EditorTextBox(typeof(double));
			doubleEditor.EnableEdit = false;
			doubleEditor.TypeConverter = ((TypeConverter)(doubleConverter));
			doubleEditor.AllowNull = true;


			// One decimal, used for tank levels and expense litres.
			SL2005.ComponentModel.Converter.NumberTypeConverter doubleConverter1 = new SL2005.ComponentModel.Converter.NumberTypeConverter(typeof(double));
			doubleConverter1.Format = "#.0";
			doubleEditor1 = new SG2005.DataModels.EditorTextBox(typeof(double));
			doubleEditor1.EnableEdit = false;
			doubleEditor1.TypeConverter = ((TypeConverter)(doubleConverter1));
			doubleEditor1.AllowNull = true;

			doubleEditorEnabled = new SG2005.DataModels.EditorTextBox(typeof(double));
			doubleEditorEnabled.TypeConverter = ((TypeConverter)(doubleConverter));
			doubleEditorEnabled.EnableEdit = true;
			doubleEditorEnabled.AllowNull = true;
			doubleEditorEnabled.EditableMode = SG2005.EditableMode.Default;

			// Integer editor bounded to 0..2000, used for the km cells; this copy has editing
			// switched off for disabled rows.
			numEditor = new SG2005.DataModels.EditorTextBoxNumeric(typeof(int));
			numEditor.NumericCharStyle = SL2005.Windows.Forms.NumericCharStyle.None;
			numEditor.MinimumValue = 0;
			numEditor.MaximumValue = 2000;
			numEditor.AllowNull = true;
			numEditor.EditableMode = SG2005.EditableMode.Default;
			numEditor.EnableEdit = false;

			numEditorEnabled = new SG2005.DataModels.EditorTextBoxNumeric(typeof(int));
			numEditorEnabled.NumericCharStyle = SL2005.Windows.Forms.NumericCharStyle.None;
			numEditorEnabled.MinimumValue = 0;
			numEditorEnabled.MaximumValue = 2000;
			numEditorEnabled.AllowNull = true;
			numEditorEnabled.EditableMode = SG2005.EditableMode.Default;

			// Focus tracking, change flagging and edit-end handling all hang off this behaviour,
			// which AddCompanyCarRow adds to each cell.
			eventsBehavior = new SG2005.BehaviorModels.CustomEvents();
			eventsBehavior.FocusEntering += new SG2005.PositionCancelEventHandler(OnFocusEntering);
			eventsBehavior.ValueChanged += new SG2005.PositionEventHandler(OnValueChanged);
			eventsBehavior.EditEnded += new SG2005.PositionCancelEventHandler(OnEditEnded);

            _mthCounter = new MTHCounter();
		}

		private void menuAddRow_Click(object sender, System.EventArgs e)
		{
			// Only ReadOnly rows refuse a new record; rows of another company do not, so a record
			// can be added after them.
			if ( ((RowStyle)grid1[_row,col_misto].Tag).EditStyle == EditType.ReadOnly)
			{
				MessageBox.Show("Ve zvoleném období nelze přidat jízdu.", "Přidat jízdu.", 
					MessageBoxButtons.OK);
				return;
			}
			
			AddEmptyRow();
		}

		/// <summary>
		/// Inserts a new record pair directly below the focused one, on the same day and with the
		/// same day style, and builds its cells with a null id so the first save inserts it into
		/// the database.
		/// </summary>
		private void AddEmptyRow()
		{
			// The day style lives in the RowStyle kept in the route cell's Tag of the focused
			// pair.
			bool weekDay = (((RowStyle)grid1[_row,col_misto].Tag).DayStyle == DayType.WeekDay ? true : false);
			// The row header text, for example "St 12.4.", is copied because SaveRowToDB derives
			// the record's date from it.
			string day = grid1[_row,0].Value.ToString();
			
			// Two inserts keep the pair structure: later records move down by two rows, so every
			// record still starts on an even row.
			grid1.Rows.Insert(_row+2);
			grid1.Rows.Insert(_row+3);

			AddCompanyCarRow(_row+2,day,null,weekDay,0,0,0,0,
				null, null, 
				0, null, null, null, null, null, null,
				null, 
				null, null, null, null, 0, 
				null, null, null, 
				"0", false, 
				null,
				0, null, null, 0, null,
				0, null, 0, null,
				null, null,
				false, null, false, null, false);

			// Column 1 is always the purpose column after CompanyCar, so focus lands on the new
			// record's purpose cell.
			grid1.SetFocusCell(grid1[_row+2,1]);
		}

		private void menuDelRow_Click(object sender, System.EventArgs e)
		{

			// EnableEdit is off for both another company's rows and read-only rows, so both are
			// refused here.
			if (grid1[_row,col_misto].DataModel.EnableEdit == false)
			{
				MessageBox.Show("Zvolený řádek nelze smazat.", "Smazat jízdu.", 
					MessageBoxButtons.OK);
				return;
			}
			
			if (MessageBox.Show("Má se zvolený řádek smazat ?", "Smazat jízdu.", 
				MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				DeleteRow();
			}
		}

		/// <summary>
		/// Only records with a database id in the header cell's Tag are deleted; an unsaved pair is
		/// left as it is.
		/// </summary>
		private void DeleteRow()
		{
			if (grid1[_row,0].Tag != null)
			{
				// Sends status 1 when focus is on the purchase column of a car with purchases,
				// otherwise 0; the server's returned status decides whether the header's id is
				// cleared.
				int status = 0;
				if (_nakup && _column == col_nakup)
				{
					status = 1;
				}

				SqlDataReader reader = Execution.Sql.ExecToRow("jizdy_delete", grid1[_row,0].Tag, status);
				if (reader.Read())
				{
					status = Convert.ToInt32(reader["status"]);
				}
				reader.Close();

				if (status == 1)
				{
					// smazat tag = nastaví se, že záznam nemá data
					grid1[_row,0].Tag = null;
				}

				// The whole month is rebuilt from the server, which also resets the running
				// odometer, tank and engine-hour totals.
				CompanyCar(_company,_car,_month,_year,_typ);
				int row = _row;
				// If the rebuilt grid is shorter, focus moves to the last pair, for example 10
				// rows and _row 10 give row 8.
				if (row >= grid1.RowsCount)
				{
					row = grid1.RowsCount - 2;
				}
				grid1.SetFocusCell(grid1[row,_column]);

				CarCompanyStats();
			}
		}

		private void NullRow()
		{
			// Clears the focused pair's entry cells; combo cells go back to 0, the blank entry,
			// and the trailer box is unticked.
			grid1[_row,col_ucel].Value = 0;
			if (_uceltext)
			{
				grid1[_row+1,col_ucel].Value = null;
			}
			if (_ucel1)
			{
				grid1[_row,col_ucel1].Value = null;
			}
			if (_ucel2)
			{
				grid1[_row+1,col_ucel1].Value = null;
			}
			grid1[_row,col_misto].Value = null;

			if (_delka)
			{
				grid1[_row,col_delka].Value = null;
				if (_jizda)
				{
					grid1[_row+1,col_delka].Value = null;
				}
				if (_lpg) 
				{
					grid1[_row+1,col_delka].Value = null;
				}
			}

			if (_jizda)
			{
				grid1[_row,col_jizda].Value = null;
				grid1[_row+1,col_jizda].Value = null;
			}

			if (_motohodiny)
			{
				grid1[_row,col_motohodiny].Value = null;
				grid1[_row+1,col_motohodiny].Value = null;
				grid1[_row,col_motohodiny+1].Value = null;
				grid1[_row+1,col_motohodiny+1].Value = null;
			}

			grid1[_row,col_cas].Value = null;
			grid1[_row+1,col_cas].Value = null;
			grid1[_row,col_tacho].Value = null;
			grid1[_row+1,col_tacho].Value = null;
			if (_prives)
			{
				grid1[_row,col_prives].Value = false;
			}
			if (_nahrada)
			{
				grid1[_row,col_nahrada].Value = _copyBuffer.Nahrada;
				grid1[_row+1,col_nahrada].Value = _copyBuffer.CenaPhm;
			}
			if (_nadrz)
			{
				grid1[_row,col_nadrz].Value = null;
				grid1[_row+1,col_nadrz].Value = null;
			}
			if (_vydaje)
			{
				grid1[_row,col_vydaje].Value = null;
				grid1[_row+1,col_vydaje].Value = null;
			}
			
			if (_nahrada)
			{
				grid1[_row,col_nahrada].Value = null;
				grid1[_row+1,col_nahrada].Value = null;
				
				if (_lpg)
				{
					grid1[_row+1,col_nahrada+1].Value = null;
				}
			}
				
			grid1[_row,col_pumpa].Value = null;
			grid1[_row+1,col_pumpa].Value = null;
			grid1[_row,col_ridic].Value = 0;
			grid1[_row,col_poznamka].Value = null;
		}

		private void NullNakup()
		{
			// Clears only the purchase cells of the focused pair; the LPG checkbox is set to false
			// instead of null.
			if (_nakup)
			{
				grid1[_row,col_nakup].Value = null;
				grid1[_row+1,col_nakup].Value = null;
				if (_lpg)
				{
					grid1[_row+1,col_nakup+1].Value = false;
				}
			}
		}

		private void menuSmerTrasy_Click(object sender, System.EventArgs e)
		{

			// Only editable records that hold a route are reversed; the row is saved straight away
			// without recomputation, as the length does not change.
			if (grid1[_row,col_misto].DataModel.EnableEdit == true &&
				grid1[_row,col_misto].Value != null)
			{
				ObratitTrasu();
				SaveRowToDB();
			}
		}

		private void ObratitTrasu()
		{
			if (grid1[_row,col_misto].Value != null)
			{
				// Parts are split on ";" and, if that gives a single part, on ","; they are then
				// joined in reverse order with "; ". "A; B; C" becomes "C; B; A", and "A, B"
				// becomes "B; A".
				string trasa = grid1[_row,col_misto].Value.ToString();
				string[] cast = trasa.Split(';');
				int number = cast.Length;
				if (number == 1)
				{
					cast = trasa.Split(',');
					number = cast.Length;
				}
				trasa = "";
				// Counts down from the last part; a separator is written before every part except
				// the first one written.
				while (number > 0)
				{
					if (number < cast.Length)
					{
						trasa += "; ";
					}
					number--;
					trasa += cast[number].Trim();
				}
				grid1[_row,col_misto].Value = trasa;
			}
		}

		private void menuCutData_Click(object sender, System.EventArgs e)
		{
			if (grid1[_row,col_misto].DataModel.EnableEdit == false)
			{
				MessageBox.Show("Zvolený řádek nelze smazat.", "Smazat jízdu.", 
					MessageBoxButtons.OK);
				return;
			}

			// Copies first, because DeleteRow rebuilds the grid and the record's values would be
			// gone afterwards.
			CopyDataToBuffer();
			DeleteRow();
		}

		private void menuCopyData_Click(object sender, System.EventArgs e)
		{
			RowStyle style = ((RowStyle)grid1[_row,col_misto].Tag);
			// Read-only records may be copied, but another company's records and pairs without a
			// saved id may not.
			if ( style.EditStyle == EditType.AnotherCompany)
			{
				MessageBox.Show("Jízdu jiné firmy není možné kopírovat.", "Kopírování.", 
					MessageBoxButtons.OK);
				return;
			}

			if (grid1[_row,0].Tag == null)
			{
				MessageBox.Show("Zvolený řádek neobsahuje data.", "Kopírování jízdy.", 
					MessageBoxButtons.OK);
				return;
			}

			CopyDataToBuffer();
		}

		/// <summary>
		/// Works in two modes: with focus on the purchase column only the purchase fields are
		/// overwritten and the rest of the buffer is kept; otherwise the buffer is cleared and the
		/// whole record is copied along with its car and company.
		/// </summary>
		private void CopyDataToBuffer()
		{
			_copyBuffer.Car = _car;
			_copyBuffer.Company = _company;

			if (_nakup && _column == col_nakup)
			{
				_copyBuffer.NakupMnozstvi = grid1[_row,col_nakup].Value;
				_copyBuffer.NakupCena = grid1[_row+1,col_nakup].Value;
				if (_lpg)
				{
					_copyBuffer.NakupLpg = Convert.ToBoolean(grid1[_row+1,col_nakup+1].Value);
				}
				_copyBuffer.Full = true;
			}
			else
			{
				_copyBuffer.Clear();
				// Editable rows hold ids in their combo cells, while disabled rows show names, so
				// their ids are read from the Tags that AddCompanyCarRow stored.
				if (((RowStyle)grid1[_row,col_misto].Tag).EditStyle == EditType.Editable)
				{
					_copyBuffer.Ucel = grid1[_row,col_ucel].Value;
					_copyBuffer.Ridic= grid1[_row,col_ridic].Value;
					if (_jizda)
					{
						_copyBuffer.NormaJ1 = grid1[_row,col_jizda].Value;
						_copyBuffer.NormaJ2 = grid1[_row+1,col_jizda].Value;
					}
					if (_motohodiny)
					{
						_copyBuffer.NormaM1 = grid1[_row,col_motohodiny].Value;
						_copyBuffer.NormaM2 = grid1[_row+1,col_motohodiny].Value;
					}
				}
				else
				{
					_copyBuffer.Ucel = grid1[_row,col_ucel].Tag;
					_copyBuffer.Ridic= grid1[_row,col_ridic].Tag;
					if (_jizda)
					{
						_copyBuffer.NormaJ1 = grid1[_row,col_jizda].Tag;
						_copyBuffer.NormaJ2 = grid1[_row+1,col_jizda].Tag;
					}
					if (_motohodiny)
					{
						_copyBuffer.NormaM1 = grid1[_row,col_motohodiny].Tag;
						_copyBuffer.NormaM2 = grid1[_row+1,col_motohodiny].Tag;
					}
				}
				if (_uceltext)
				{
					_copyBuffer.UcelNazev = grid1[_row+1,col_ucel].Value;
				}
				if (_ucel1)
				{
					_copyBuffer.UcelNazev1 = grid1[_row,col_ucel1].Value;
				}
				if (_ucel2)
				{
					_copyBuffer.UcelNazev2 = grid1[_row+1,col_ucel1].Value;
				}
				_copyBuffer.Trasa = grid1[_row,col_misto].Value;
				if (_delka)
				{
					_copyBuffer.Delka = grid1[_row,col_delka].Value;
					if (_jizda)
					{
						_copyBuffer.Delka2 = grid1[_row+1,col_delka].Value;
					}
					if (_lpg)
					{
						_copyBuffer.LpgKm = grid1[_row+1,col_delka].Value;
					}
				}
				if (_motohodiny)
				{
					_copyBuffer.Mth1 = grid1[_row,col_motohodiny+1].Value;
					_copyBuffer.Mth2 = grid1[_row+1,col_motohodiny+1].Value;
				}
				_copyBuffer.Odjezd = grid1[_row,col_cas].Value;
				_copyBuffer.Prijezd = grid1[_row+1,col_cas].Value;
				if (_prives)
				{
					_copyBuffer.Prives = Convert.ToBoolean(grid1[_row,col_prives].Value);
				}
				_copyBuffer.PumpaMisto = grid1[_row,col_pumpa].Value;
				_copyBuffer.PumpaCas = grid1[_row+1,col_pumpa].Value;
				_copyBuffer.Poznamka = grid1[_row,col_poznamka].Value;
				// Marks the buffer as usable by CopyDataToRow.
				_copyBuffer.Full = true;
				
				if (_nahrada)
				{
					_copyBuffer.Nahrada = grid1[_row,col_nahrada].Value;
					_copyBuffer.CenaPhm = grid1[_row+1,col_nahrada].Value;
					if (_lpg)
					{
						_copyBuffer.CenaLpg = grid1[_row+1,col_nahrada+1].Value;
					}
				}
			}
		}

		private void menuInsertData_Click(object sender, System.EventArgs e)
		{
			RowStyle style = ((RowStyle)grid1[_row,col_misto].Tag);
				// Pasting is refused both for another company's records and for read-only records.
				if ( style.EditStyle == EditType.AnotherCompany ||
					style.EditStyle == EditType.ReadOnly)
			{
				MessageBox.Show("Do zvoleného řádku nelze vložit jízdu.", "Vložit data.", 
					MessageBoxButtons.OK);
				return;
			}

			CopyDataToRow();
		}

		private void CopyDataToRow()
		{
			// In purchase mode only the purchase cells are pasted; the other cells of the pair
			// stay unchanged.
			if (_nakup && _column == col_nakup)
			{
				grid1[_row,col_nakup].Value = _copyBuffer.NakupMnozstvi;
				grid1[_row+1,col_nakup].Value = _copyBuffer.NakupCena;
				if (_lpg)
				{
					grid1[_row+1,col_nakup+1].Value = _copyBuffer.NakupLpg;
				}
			}
			else 
			{
				// Mohou se kopírovat data: jen pokud je plený buffer nebo ze stejného auta - kvůli normám // jiná norma01
				// jen pokud je plený buffer nebo z téhož subjektu
				if (_copyBuffer.Full)
				{
					// Norm ids come from lists loaded per car and driver ids from lists loaded per
					// company, so those values are pasted only when the buffer came from the same
					// car or company.
					bool carOk = false;
					bool companyOk = false;
					if (_copyBuffer.Car == _car)
					{
						carOk = true;
					}
					if (_copyBuffer.Company == _company)
					{
						companyOk = true;
					}
                    
					grid1[_row,col_ucel].Value = _copyBuffer.Ucel;
					if (_uceltext)
					{
						grid1[_row+1,col_ucel].Value = _copyBuffer.UcelNazev;
					}
					if (_ucel1)
					{
						grid1[_row,col_ucel1].Value = _copyBuffer.UcelNazev1;
					}
					if (_ucel2)
					{
						grid1[_row+1,col_ucel1].Value = _copyBuffer.UcelNazev2;
					}
					grid1[_row,col_misto].Value = _copyBuffer.Trasa;
					if (_delka)
					{
						grid1[_row,col_delka].Value = _copyBuffer.Delka;
						if (_jizda)
						{
							grid1[_row+1,col_delka].Value = _copyBuffer.Delka2;
						}
						if (_lpg)
						{
							grid1[_row+1,col_delka].Value = _copyBuffer.LpgKm;
						}
					}

					if (_jizda && carOk)
					{
						grid1[_row,col_jizda].Value = _copyBuffer.NormaJ1;
						grid1[_row+1,col_jizda].Value = _copyBuffer.NormaJ2;
					}
					if (_motohodiny)
					{
						if (carOk)
						{
							grid1[_row,col_motohodiny].Value = _copyBuffer.NormaM1;
						}
						if (carOk)
						{
							grid1[_row+1,col_motohodiny].Value = _copyBuffer.NormaM2;
						}
						grid1[_row,col_motohodiny+1].Value = _copyBuffer.Mth1;
						grid1[_row+1,col_motohodiny+1].Value = _copyBuffer.Mth2;
					}

					grid1[_row,col_cas].Value = _copyBuffer.Odjezd;
					grid1[_row+1,col_cas].Value = _copyBuffer.Prijezd;
					if (_prives)
					{
						grid1[_row,col_prives].Value = _copyBuffer.Prives;
					}
					grid1[_row,col_pumpa].Value = _copyBuffer.PumpaMisto;
					grid1[_row+1,col_pumpa].Value = _copyBuffer.PumpaCas;
					if (companyOk)
					{
						// A driver from another company's list is replaced by 0, the combo's blank
						// entry.
						grid1[_row,col_ridic].Value = _copyBuffer.Ridic;
					}
					else
					{
						grid1[_row,col_ridic].Value = 0;
					}

					grid1[_row,col_poznamka].Value = _copyBuffer.Poznamka;
					if (_nahrada)
					{
						grid1[_row,col_nahrada].Value = _copyBuffer.Nahrada;
						grid1[_row+1,col_nahrada].Value = _copyBuffer.CenaPhm;
						if (_lpg)
						{
							grid1[_row+1,col_nahrada+1].Value = _copyBuffer.CenaLpg;
						}
					}
				}
				
				
				// Runs whether or not the buffer was full, so the pair is recomputed and saved as
				// it stands.
				FullSaveAndCompute();
			}
		}

		private void CopyTrasaToRow(TrasaBuffer trasa)
		{
			// Only a filled route and a focused data row are accepted; _row is 0 right after a
			// company change.
			if (trasa.Full && _row > 0)
			{
				RowStyle style = ((RowStyle)grid1[_row,col_misto].Tag);
				if ( style.EditStyle == EditType.AnotherCompany ||
					style.EditStyle == EditType.ReadOnly)
				{
					MessageBox.Show("Do zvoleného řádku nelze vložit jízdu.", "Upozornění", 
						MessageBoxButtons.OK);
					return;
				}

				// Sets six fields only; the length drives the time, allowance and reading updates
				// in FullSaveAndCompute.
				grid1[_row,col_ucel].Value = trasa.Ucel;
				grid1[_row,col_misto].Value = trasa.Trasa;
				grid1[_row,col_delka].Value = trasa.Delka;
				grid1[_row,col_cas].Value = trasa.Odjezd;
				grid1[_row+1,col_cas].Value = trasa.Prijezd;
				grid1[_row,col_ridic].Value = trasa.Ridic;

				FullSaveAndCompute();
			}
		}

		private void menuJizdaZpet_Click(object sender, System.EventArgs e)
		{
			RowStyle style = ((RowStyle)grid1[_row,col_misto].Tag);
			if ( style.EditStyle == EditType.AnotherCompany)
			{
				MessageBox.Show("Jízdu jiné firmy není možné kopírovat.", "Kopírování.", 
					MessageBoxButtons.OK);
				return;
			}

			if ( style.EditStyle == EditType.ReadOnly)
			{
				MessageBox.Show("Ve zvoleném období nelze přidat jízdu.", "Přidat jízdu.", 
					MessageBoxButtons.OK);
				return;
			}

			if (grid1[_row,0].Tag == null)
			{
				MessageBox.Show("Zvolený řádek neobsahuje data.", "Kopírování jízdy.", 
					MessageBoxButtons.OK);
				return;
			}

			// The return trip starts when the original one arrives; the arrival is cleared so
			// VypocetCas computes it from the length.
			CopyDataToBuffer();
			_copyBuffer.Odjezd = _copyBuffer.Prijezd;
			_copyBuffer.Prijezd = null;
			
			// The later steps act on _row; the focus set by AddEmptyRow is expected to pass
			// through OnFocusEntering and point _row at the inserted pair.
			AddEmptyRow();
			CopyDataToRow();
			ObratitTrasu();
			FullSaveAndCompute();
		}

		private void menuTrasy_Click(object sender, System.EventArgs e)
		{
			// Opens the usual-routes list for this company, car and type; nothing in the grid is
			// reloaded afterwards.
			SeznamTrasy dlg = new SeznamTrasy(
				new AutoInfo("", _company, "", _car, _typ),
				null);
			dlg.ShowDialog();
		}

		private void menuVlozitDoTras_Click(object sender, System.EventArgs e)
		{
			if (grid1[_row,0].Tag == null)
			{
				MessageBox.Show("Zvolený řádek neobsahuje data.", "Vložení jízdy do obvyklých tras", 
					MessageBoxButtons.OK);
				return;
			}

			// The server copies the saved record into the usual routes; subscribers are then told
			// to refill their route list.
			Execution.Sql.Execute("jizda_totrasy", grid1[_row,0].Tag);

			if (JizdyMessages != null)
			{
				MessageEventArgs args = new MessageEventArgs();
				args.EventType = MessageType.RefillTrasy;
				JizdyMessages(this,args);
			}

			MessageBox.Show("Jízda byla vložena do obvyklých tras.", "Vložení jízdy do obvyklých tras", 
				MessageBoxButtons.OK);
		}

		private void menuNakupPHM_Click(object sender, System.EventArgs e)
		{
			// The dialog can change records of the month, so the grid and the summary are rebuilt
			// when it closes.
			NakupPHM dlg = new NakupPHM(new AutoInfo("", _company, "", _car, _typ));
			dlg.ShowDialog();
			CompanyCar(_company,_car,_month,_year,_typ);
			CarCompanyStats();
		}

		private void menuHromadneJizdy_Click(object sender, System.EventArgs e)
		{
			// The focused record's route, length, purpose, driver and times serve as the template
			// for the dialog.
			TrasaBuffer trasa = new TrasaBuffer();
			trasa.Trasa = grid1[_row,col_misto].Value;
			trasa.Delka = grid1[_row,col_delka].Value;
			trasa.Ucel = grid1[_row,col_ucel].Value;
			trasa.Ridic = grid1[_row,col_ridic].Value;
			trasa.Odjezd = grid1[_row,col_cas].Value;
			trasa.Prijezd = grid1[_row+1,col_cas].Value;
			
			JizdyInsert dlg = new JizdyInsert(new AutoInfo("", _company, "", _car, _typ), trasa);
			dlg.ShowDialog();
			CompanyCar(_company,_car,_month,_year,_typ);
			CarCompanyStats();
		}

		public void OnValueChanged(object sender, SG2005.PositionEventArgs e)
		{
			_valueChanged = true;
			// The trailer box and the LPG purchase box are handled at once by calling OnEditEnded
			// directly with the same position and cell.
			if ((_prives && e.Position.Column == col_prives)
				||
				(_lpg && _nakup && e.Position.Column == (col_nakup+1)))
			{
				SG2005.PositionCancelEventArgs args = new SG2005.PositionCancelEventArgs(e.Position, e.Cell);
				OnEditEnded(this,args);
			}
		}

		public void OnFocusEntering(object sender, SG2005.PositionCancelEventArgs e)
		{
			// For example row 7 gives _row 6 with _downrow true, and row 6 gives _row 6 with
			// _downrow false.
			_row = e.Position.Row & 268435454;	// odsune dolní bit
			_column = e.Position.Column;

			// nastavuje, jestli je focus na horním dolším řádku
			// sloupec se neřeší, protože grid je spojitý
			if ((e.Position.Row & 1) == 1)
			{
				_downrow = true;
			}
			else
			{
				_downrow = false;
			}
	
		}

		public void OnEditEnded(object sender, SG2005.PositionCancelEventArgs e)
		{
			// Dispatches on the column whose edit ended; each branch that handles a column clears
			// _valueChanged, so the final check saves only changes that no branch handled.
			if (_valueChanged)
			{
				if (_delka)
				{
					// A new length changes the times, allowance, readings, tank and expenses, so
					// the full sequence runs.
					if (e.Position.Column == col_delka)
					{
						FullSaveAndCompute();
						_valueChanged = false;
					}
				}
				if (_motocount)
				{
					// In engine-hour counting mode a time change moves the readings, tank and
					// expenses of the following records.
					if (e.Position.Column == (col_motohodiny+1))
					{
						SaveRowToDB();
						VypocetTachometr();
						VypocetNadrz();
						VypocetVydaje(false);
						
						_valueChanged = false;
						CarCompanyStats();
					}
				}
				if (_nakup)
				{
					// A purchase changes the tank and the price per litre, so expenses are
					// recalculated for the following records too.
					if (e.Position.Column == col_nakup)
					{
						SaveRowToDB();
						VypocetNadrz();
						VypocetVydaje(true);
						_valueChanged = false;
						CarCompanyStats();
					}
				}
				// The allowance depends on the purpose, and purpose id 1 clears it, so it is
				// recalculated before saving.
				if (e.Position.Column == col_ucel)
				{
					VypocetNahrada(false);
					SaveRowToDB();
					_valueChanged = false;
					CarCompanyStats();
				}
				// Only the lower cell, the price per litre, is editable; passing true marks the
				// price as entered by the user.
				if (_nahrada && _downrow)
				{
					if (e.Position.Column == col_nahrada)
					{
						VypocetNahrada(true);
						SaveRowToDB();
						_valueChanged = false;
						CarCompanyStats();
					}
				}
				if (_prives)
				{
					if (e.Position.Column == col_prives)
					{
						VypocetNahrada(false);
						SaveRowToDB();
						_valueChanged = false;
						CarCompanyStats();
					}
				}
				// The row is saved first because the driver check on the server reads the saved
				// record.
				if (e.Position.Column == col_ridic)
				{
					SaveRowToDB();
					VypocetRidic();
					_valueChanged = false;
				}
				if (_valueChanged)
				{
					SaveRowToDB();
					_valueChanged = false;
				}
			}
		}

		private void FullSaveAndCompute()
		{
			// Time, allowance, LPG km and default driver only change cells and must run before the
			// save so it stores their results; the reading, tank and expense routines query the
			// server by the record id that the save assigns to a new record.
			VypocetCas(null);
			VypocetNahrada(false);
			VypocetLPGKm();
			UrcenyRidic();
			SaveRowToDB();
			VypocetTachometr();
			VypocetNadrz();
			VypocetVydaje(false);

			CarCompanyStats();
		}

		private void SaveRowToDB()
		{
			object ucel = grid1[_row,col_ucel].Value;
			// Combo value 0 is the blank entry and is stored as null; the same applies to the
			// driver.
			if (ucel != null && Convert.ToInt32(ucel) == 0)
			{
				ucel = null;
			}

			object ridic = grid1[_row,col_ridic].Value;
			if (ridic != null && Convert.ToInt32(ridic) == 0)
			{
				ridic = null;
			}

			object mnozstvi = null;
			object cena = null;
			object nahrada_kc = null;
			object cena_pohonne_hmoty = null;
			object canto = null;
			object norma1 = null;
			object norma2 = null;
			object delka2 = null;

			object mth1 = null;
			object mth2 = null;
			object mth3 = null;
			object mth4 = null;

			object lpgkm = null;
			object cenaLpg = null;

			bool prives = false;
			if (_prives)
			{
				prives = Convert.ToBoolean(grid1[_row,col_prives].Value);
			}

			bool nakupLpg = false;
			if (_nakup)
			{
				mnozstvi = grid1[_row,col_nakup].Value;
				cena = grid1[_row+1,col_nakup].Value;
				if (_lpg)
				{
					nakupLpg = Convert.ToBoolean(grid1[_row+1,col_nakup+1].Value);
				}
			}

			if (_nahrada)
			{
				nahrada_kc = grid1[_row,col_nahrada].Value;
				cena_pohonne_hmoty = grid1[_row+1,col_nahrada].Value;

				// The lower allowance cell's Tag holds the "price entered by the user" flag; a
				// null Tag counts as false.
				canto = grid1[_row+1,col_nahrada].Tag != null && 
					Convert.ToBoolean(grid1[_row+1,col_nahrada].Tag);

				if (_lpg)
				{
					cenaLpg = grid1[_row+1,col_nahrada+1].Value;
				}
			}

			if (_lpg)
			{
				lpgkm = grid1[_row+1,col_delka].Value;
			}

			object ucelText2 = null;
			object ucelNazev = null;
			object ucelNazev2 = null;
			if (_uceltext)
			{
				ucelText2 = grid1[_row+1,col_ucel].Value;
			}
			if (_ucel1)
			{
				ucelNazev = grid1[_row,col_ucel1].Value;
			}
			if (_ucel2)
			{
				ucelNazev2 = grid1[_row+1,col_ucel1].Value;
			}

			if (_jizda)
			{
				norma1 = grid1[_row,col_jizda].Value;
				norma2 = grid1[_row+1,col_jizda].Value;
				delka2 = grid1[_row+1,col_delka].Value;
			}

			if (_motohodiny)
			{
				mth1 = grid1[_row,col_motohodiny].Value;
				mth2 = grid1[_row+1,col_motohodiny].Value;
				mth3 = grid1[_row,col_motohodiny+1].Value;
				mth4 = grid1[_row+1,col_motohodiny+1].Value;
			}

			// A pair with an id is updated; otherwise it is inserted and the returned id is kept
			// in the header Tag so the next save updates it. The two procedures take the driver
			// and purpose at different positions, so each list must follow its own procedure.
			if (grid1[_row,0].Tag != null)
			{		
				Execution.Sql.Execute("jizdy_update",
					grid1[_row,0].Tag,
					ucel,
					((string)grid1[_row,0].Value).Substring(3)
					+ _year.ToString(),
					grid1[_row,col_cas].Value,
					grid1[_row+1,col_cas].Value, 
					ridic,
					grid1[_row,col_misto].Value, 
					grid1[_row,col_delka].Value,
					mnozstvi, cena,
					grid1[_row,col_pumpa].Value,
					grid1[_row+1,col_pumpa].Value,
					grid1[_row,col_poznamka].Value,
					nahrada_kc,
					cena_pohonne_hmoty,
					ucelText2,
					ucelNazev,
					ucelNazev2,
					norma1,
					norma2,
					delka2,
					mth1,
					mth2,
					mth3,
					mth4,
					prives,
					lpgkm,
					nakupLpg,
					cenaLpg,
					canto);
			}
			else
			{
				SqlDataReader reader = Execution.Sql.ExecToRow("jizdy_insert",
					_car,
					_company,
					((string)grid1[_row,0].Value).Substring(3)
					+ _year.ToString(),
					grid1[_row,col_cas].Value,
					grid1[_row+1,col_cas].Value, 
					ucel,
					grid1[_row,col_misto].Value,
					grid1[_row,col_delka].Value,
					mnozstvi, cena,
					grid1[_row,col_pumpa].Value,
					grid1[_row+1,col_pumpa].Value,
					ridic,
					grid1[_row,col_poznamka].Value,
					nahrada_kc,
					cena_pohonne_hmoty,
					ucelText2,
					ucelNazev,
					ucelNazev2,
					norma1,
					norma2,
					delka2,
					mth1,
					mth2,
					mth3,
					mth4,
					prives,
					lpgkm,
					nakupLpg,
					cenaLpg,
					canto);

				if (reader.Read())
				{
					grid1[_row,0].Tag = reader["jizda_id"];
				}
				reader.Close();
			}
		}

		/// <summary>
		/// Fetches the focused record's readings and direction from the server, then carries the
		/// odometer, or the engine-hour counter, through neighbouring records: backwards over
		/// earlier records when smer is true, otherwise forwards over later ones up to a change
		/// point.
		/// </summary>
		private void VypocetTachometr()
		{
			int tacho_od = 0;
			bool smer = false;
			bool zmena = false;
			bool kontrola = false;
			int zmena_den = 0;
			int zmena_min = 0;
			int rozdil = 0;
			int minuty_do = 0;

			SqlDataReader reader = Execution.Sql.ExecToRow("tacho_check", grid1[_row,0].Tag);

			if (reader.Read())
			{
				grid1[_row,col_tacho].Value = reader["tacho_od"];
				grid1[_row+1,col_tacho].Value = reader["tacho_do"];
				smer = Convert.ToBoolean(reader["smer"]);
				zmena = Convert.ToBoolean(reader["zmena"]);
				kontrola = Convert.ToBoolean(reader["kontrola"]);
				zmena_den = Convert.ToInt32(reader["zmena_den"]);
				zmena_min = Convert.ToInt32(reader["zmena_min"]);
				rozdil = Convert.ToInt32(reader["rozdil"]);
				minuty_do = Convert.ToInt32(reader["minuty_do"]);

				// Backwards the walk starts from the record's start reading, forwards from its end
				// reading.
				if (smer)
				{
					tacho_od = Convert.ToInt32(reader["tacho_od"]);
				}
				else
				{
					tacho_od = Convert.ToInt32(reader["tacho_do"]);
				}
			}
			reader.Close();

            // upozornění opdpojení tachometru
            if (kontrola && rozdil > 0)
			{
				_tachoerr = true;
				_tachoerrDif = rozdil;
				_tachoerrDate = new DateTime(_year, _month, zmena_den);
			}
			else
			{
				_tachoerr = false;
			}

			// MTH out
			if (_motocount)
			{
				// The counter is primed with the reading as hours and minuty_do as minutes; with
				// smer set, Set prepares it for counting down.
				_mthCounter.Set(tacho_od, minuty_do, smer);

				// A record without engine times or without any length shows no readings.
				if (grid1[_row,col_motohodiny+1].Value == null &&
					grid1[_row+1,col_motohodiny+1].Value == null)
				{
					// předposlední záznam v řadě
					grid1[_row,col_tacho].Value = null;
					grid1[_row+1,col_tacho].Value = null;
				}
			}

			else if (grid1[_row,col_delka].Value == null)
			{
				if (_jizda == false || (_jizda && grid1[_row+1,col_delka].Value == null))
				{
					// předposlední záznam v řadě
					grid1[_row,col_tacho].Value = null;
					grid1[_row+1,col_tacho].Value = null;
				}
			}

			if (smer)
			{
				if (_row > 2)
				{
					// Visits earlier pairs from _row-2 down to row 2; pairs without an id are
					// skipped and keep their cells.
					for (int i = _row-2; i >= 2; i -= 2)
					{
						if (grid1[i,0].Tag != null)
						{
							if (_motocount)
							{
								if (grid1[i,col_motohodiny+1].Value != null ||
									grid1[i+1,col_motohodiny+1].Value != null)
								{
									grid1[i+1,col_tacho].Value = _mthCounter.State;

									_mthCounter.Sub(grid1[i,col_motohodiny+1].Value);
									_mthCounter.Sub(grid1[i+1,col_motohodiny+1].Value);

									grid1[i,col_tacho].Value = _mthCounter.State;
								}
							}

							else
							{
								// Walking backwards: with a running value of 1000 and a length of
								// 30, the bottom reading becomes 1000 and the top 970.
								if (grid1[i,col_delka].Value != null)
								{
									grid1[i+1,col_tacho].Value = tacho_od;
									tacho_od -= Convert.ToInt32(grid1[i,col_delka].Value);
									grid1[i,col_tacho].Value = tacho_od;
								}
				
								// The second leg's length in the lower km cell is subtracted as
								// well; if the first leg is empty the bottom reading is written
								// here first.
								if (_jizda && grid1[i+1,col_delka].Value != null)
								{
									if (grid1[i,col_delka].Value == null)
									{
										grid1[i+1,col_tacho].Value = tacho_od;
									}
									tacho_od -= Convert.ToInt32(grid1[i+1,col_delka].Value);
									grid1[i,col_tacho].Value = tacho_od;
								}
							}
						}
					}
				}
			}
			else
			{
				string caszmeny;
				// Visits later pairs; when the server reports an odometer change, the walk stops
				// at the first record after the change day, or on that day at or after the change
				// minute.
				for (int i = _row+2; i < grid1.RowsCount; i += 2)
				{
					if (grid1[i,0].Tag != null)
					{
						if (zmena)
						{
							// From "Po 15.3." the text after the third character is "15.3.", and
							// the part before the first dot, "15", is the day.
							caszmeny = ((string)grid1[i,0].Value).Substring(3);
							caszmeny = caszmeny.Substring(0,caszmeny.IndexOf("."));
							if (Convert.ToInt32(caszmeny) > zmena_den)
							{
								break;
							}
							else if (caszmeny.Equals(zmena_den.ToString()) &&
								grid1[i,col_cas].Value != null)
							{
								DateTime time = Convert.ToDateTime(grid1[i,col_cas].Value);
								// Departure 13:30 gives 810 minutes; with a change minute of 800
								// the walk stops here.
								if ((time.Hour * 60 + time.Minute) >= zmena_min)
								{
									break;
								}
							}
						}

						if (_motocount)
						{
							if (grid1[i,col_motohodiny+1].Value != null ||
								grid1[i+1,col_motohodiny+1].Value != null)
							{
								grid1[i,col_tacho].Value = _mthCounter.State;

								_mthCounter.Add(grid1[i,col_motohodiny+1].Value);
								_mthCounter.Add(grid1[i+1,col_motohodiny+1].Value);

								grid1[i+1,col_tacho].Value = _mthCounter.State;
							}
						}

						else
						{
							// Walking forwards: with a running value of 1000 and a length of 25,
							// the top reading becomes 1000 and the bottom 1025; a second leg of 5
							// then makes the bottom 1030.
							if (grid1[i,col_delka].Value != null)
							{
								grid1[i,col_tacho].Value = tacho_od;
								tacho_od += Convert.ToInt32(grid1[i,col_delka].Value);
								grid1[i+1,col_tacho].Value = tacho_od;
							}
				
							if (_jizda && grid1[i+1,col_delka].Value != null)
							{
								if (grid1[i,col_delka].Value == null)
								{
									grid1[i,col_tacho].Value = tacho_od;
								}
								tacho_od += Convert.ToInt32(grid1[i+1,col_delka].Value);
								grid1[i+1,col_tacho].Value = tacho_od;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Recomputes tank levels the same way, with the server's start level and consumption per
		/// 100 km: fuel used is km / 100 * consumption, so 200 km at 6.5 gives 13 litres, and a
		/// purchase adds its litres.
		/// </summary>
		private void VypocetNadrz()
		{
			if (_nadrz)
			{
				double nadrz_od = 0;
				double spotreba = 0;
				bool smer = false;
				bool zmena = false;
				int zmena_den = 0;

				SqlDataReader reader = Execution.Sql.ExecToRow("nadrz_check", grid1[_row,0].Tag);
				if (reader.Read())
				{
					grid1[_row,col_nadrz].Value = ValueDouble(reader, "nadrz_od");
					grid1[_row+1,col_nadrz].Value = ValueDouble(reader, "nadrz_do");
					smer = Convert.ToBoolean(reader["smer"]);
					zmena = Convert.ToBoolean(reader["zmena"]);
					zmena_den = Convert.ToInt32(reader["zmena_den"]);
					if (smer)
					{
						nadrz_od = Convert.ToDouble(reader["nadrz_od"]);
					}
					else
					{
						nadrz_od = Convert.ToDouble(reader["nadrz_do"]);
					}
					spotreba = Convert.ToDouble(reader["spotreba"]);
				}
				reader.Close();

				// Backwards the bottom level is the running value, the purchase is taken off and
				// the fuel used is added back to give the top level.
				if (smer)
				{
					if (_row > 2)
					{
						for (int i = _row-2; i >= 2; i -= 2)
						{
							if (grid1[i,0].Tag != null)
							{
								if (grid1[i,col_delka].Value != null ||
									(_nakup && grid1[i,col_nakup].Value != null))
								{
									grid1[i+1,col_nadrz].Value = nadrz_od;
									if (_nakup && grid1[i,col_nakup].Value != null)
									{
										nadrz_od -= Convert.ToDouble(grid1[i,col_nakup].Value);
									}
									nadrz_od += Convert.ToDouble(grid1[i,col_delka].Value) / 100 * spotreba;
									grid1[i,col_nadrz].Value = nadrz_od;
								}
							}
						}
					}
				}
				else
				{
					string caszmeny;
					for(int i = _row+2; i < grid1.RowsCount; i += 2)
					{
						if (grid1[i,0].Tag != null)
						{
							if (zmena)
							{
								caszmeny = ((string)grid1[i,0].Value).Substring(3);
								caszmeny = caszmeny.Substring(0,caszmeny.IndexOf("."));
								// Unlike the odometer walk, this cut-off stops already on the
								// change day itself.
								if (Convert.ToInt32(caszmeny) >= zmena_den)
								{
									break;
								}
							}

							if (grid1[i,col_delka].Value != null ||
								(_nakup && grid1[i,col_nakup].Value != null))
							{
								// Forwards the top level is the running value, the purchase is
								// added and the fuel used is subtracted to give the bottom level.
								grid1[i,col_nadrz].Value = nadrz_od;
								if (_nakup && grid1[i,col_nakup].Value != null)
								{
									nadrz_od += Convert.ToDouble(grid1[i,col_nakup].Value);
								}
								nadrz_od -= Convert.ToDouble(grid1[i,col_delka].Value) / 100 * spotreba;
								grid1[i+1,col_nadrz].Value = nadrz_od;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the focused record's expense litres, amount, price per litre and consumption from
		/// the server; with prepocet set it then recalculates expenses of all later records with
		/// the price updated at each later purchase.
		/// </summary>
		private void VypocetVydaje(bool prepocet)
		{
			if (_vydaje)
			{
				double vydaje_kc = 0;
				double spotreba = 0;
				
				SqlDataReader reader = Execution.Sql.ExecToRow("vydaje_check", grid1[_row,0].Tag);

				if (reader.Read())
				{
					if (reader["vydaje_l"] != System.DBNull.Value)
					{
						grid1[_row,col_vydaje].Value = Convert.ToDouble(reader["vydaje_l"]);
					}
					if (reader["vydaje_kc"] != System.DBNull.Value)
					{
						grid1[_row+1,col_vydaje].Value = Convert.ToDecimal(reader["vydaje_kc"]);
					}
					else
					{
						grid1[_row+1,col_vydaje].Value = null;
					}

					if (reader["vydaje_kcl"] != System.DBNull.Value)
					{
						vydaje_kc = Convert.ToDouble(reader["vydaje_kcl"]);
					}
					
					spotreba = Convert.ToDouble(reader["spotreba"]);
				}

				reader.Close();

				// A record without a length shows no expenses.
				if (grid1[_row,col_delka].Value == null)
				{
					grid1[_row,col_vydaje].Value = null;
					grid1[_row+1,col_vydaje].Value = null;
				}

				// prepocet is true only from the purchase branch of OnEditEnded, where _nakup
				// holds, so col_nakup is a valid column here.
				if (prepocet)
				{
					for(int i = _row+2; i < grid1.RowsCount; i += 2)
					{
						if (grid1[i,0].Tag != null)
						{
							// Amounts that round to 0, below half a litre, are skipped so the
							// price is never divided by zero; 40 litres for 1200 give a price of
							// 30 per litre.
							if (grid1[i,col_nakup].Value != null &&
								Convert.ToInt32(grid1[i,col_nakup].Value) != 0)
							{
								vydaje_kc = Convert.ToDouble(grid1[i+1,col_nakup].Value) /
												Convert.ToDouble(grid1[i,col_nakup].Value);
							}
							if (grid1[i,col_delka].Value != null && spotreba != 0)
							{
								// For example 100 km at a consumption of 6 gives 6 litres, and at
								// 30 per litre an amount of 180.
								grid1[i,col_vydaje].Value = Convert.ToDouble(
									Convert.ToDouble(grid1[i,col_delka].Value) / 100 * spotreba
									);

								if (vydaje_kc != 0)
								{
									grid1[i+1,col_vydaje].Value = Convert.ToDecimal(
										Convert.ToDouble(grid1[i,col_delka].Value) / 100 * spotreba * vydaje_kc
										);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills the departure and arrival times of the focused pair from its length; casMapy
		/// carries a route time from navigation, and without it the time comes from rychlost.
		/// </summary>
		private void VypocetCas(object casMapy)
		{
			if (grid1[_row,col_delka].Value != null)
			{
				DateTime vypocitanyCas;
	
				// Spočítej čas nového záznamu
				if (grid1[_row,col_cas].Value == null)
				{
					// An existing departure is kept; otherwise the default departure time is
					// taken.
					vypocitanyCas = vyjezd;
					
					// vyřeší přestávky
					if (_row > 2 && object.Equals(grid1[_row,0].Value, grid1[_row-2,0].Value))
					{
						int mins = (prestavka.Hour * 60 + prestavka.Minute);
						if (grid1[_row-1,col_cas].Value != null)
						{
							DateTime prevPrijezd = Convert.ToDateTime(grid1[_row-1,col_cas].Value);
							// A later previous arrival moves the start: default 7:00, previous
							// arrival 9:10 and a break of 15 minutes give 9:25.
							if (vypocitanyCas.CompareTo(prevPrijezd) < 0)
							{
								vypocitanyCas = prevPrijezd;
								vypocitanyCas = vypocitanyCas.AddMinutes(mins);
							}
						}
					}
				}
				else
				{
					vypocitanyCas = Convert.ToDateTime(grid1[_row,col_cas].Value);
				}


				grid1[_row,col_cas].Value = vypocitanyCas;


				//Čas nového Příjezdu
				double km = Convert.ToDouble(grid1[_row,col_delka].Value);

				if (casMapy == null)
				{
					// 90 km at 60 km per hour adds 1.5 hours, so a 9:25 departure arrives at
					// 10:55.
					vypocitanyCas = vypocitanyCas.AddHours(km / rychlost);
				}
				else
				{
					DateTime mapaTime = Convert.ToDateTime(casMapy);
					vypocitanyCas = vypocitanyCas.AddHours(mapaTime.Hour);
					vypocitanyCas = vypocitanyCas.AddMinutes(mapaTime.Minute);
				}
				// An arrival already entered is never overwritten.
				if (grid1[_row+1,col_cas].Value == null)
				{
					grid1[_row+1,col_cas].Value = vypocitanyCas;
				}
			}
			else
			{
				// Without a length both times are cleared.
				grid1[_row,col_cas].Value = null;
				grid1[_row+1,col_cas].Value = null;
			}
		}

		private void VypocetNahrada(bool zmenaCeny)
		{
			if (_nahrada)
			{
				decimal ciphh = 0;
				decimal cinah = 0;
				bool canto = false;
			
				// Purpose id 1 gets no allowance: its cells and the price-entered flag are
				// cleared.
				if (grid1[_row,col_ucel].Value != null &&
					(grid1[_row,col_ucel].Value.ToString().Equals("1")))
				{
					grid1[_row,col_nahrada].Value = null;
					grid1[_row+1,col_nahrada].Value = null;
					grid1[_row+1,col_nahrada].Tag = false;
					if (_lpg)
					{
						grid1[_row+1,col_nahrada+1].Value = null;
					}
				}
				else
				{
					// A price in the lower cell wins over the car's default price per litre.
					ciphh = _cena_phm;
					if (grid1[_row+1,col_nahrada].Value != null)
					{
						ciphh = Convert.ToDecimal(grid1[_row+1,col_nahrada].Value);
					}
					if (grid1[_row+1,col_nahrada].Tag != null)
					{
						canto = Convert.ToBoolean(grid1[_row+1,col_nahrada].Tag);
					}
					if (zmenaCeny || _cenaZDokladu)
					{
						canto = true;	// cena vyplněná resp. změněná uživatelem
					}

					double delkaKM = Convert.ToDouble(grid1[_row,col_delka].Value);

					// Only type 0 adds the per-km rate, raised by _zvyseni when the trailer is
					// ticked; other types pay the fuel part alone.
					if (_typ == 0)
					{
						cinah = _nahrada_km;
						if (_prives && Convert.ToBoolean(grid1[_row,col_prives].Value))
						{
							cinah *= Convert.ToDecimal(_zvyseni);
						}
					}

					// Rate 5.00, consumption 7 and price 35 give 5.00 + 7 * 35 / 100 = 7.45 per
					// km, so 100 km yield 745.00.
					cinah += Convert.ToDecimal(_spotreba) * ciphh / 100;
				
					grid1[_row,col_nahrada].Value = cinah * Convert.ToDecimal(delkaKM);
					grid1[_row+1,col_nahrada].Value = ciphh;
					grid1[_row+1,col_nahrada].Tag = canto;
					// The LPG price is written only when the car has a positive one; otherwise the
					// cell keeps its value.
					if (_lpg && _cenaLPG > 0)
					{
						grid1[_row+1,col_nahrada+1].Value = _cenaLPG;
					}
				}
			}		
		}

		private void VypocetLPGKm()
		{
			if (_lpg)
			{
				// The lower km cell, headed "Z toho b.", gets the whole length when _lpgporucha is
				// set or no length exists; otherwise the length capped at _lpgbenkm, so a cap of
				// 10 turns 35 km into 10 and leaves 8 km as 8.
				if (_lpgporucha || grid1[_row,col_delka].Value == null)
				{
					grid1[_row+1,col_delka].Value = grid1[_row,col_delka].Value;
				}
				else
				{		
					if  (grid1[_row,col_delka].Value != null &&
						Convert.ToInt32(grid1[_row,col_delka].Value) > _lpgbenkm)
					{
						grid1[_row+1,col_delka].Value = _lpgbenkm;
					}
					else
					{
						grid1[_row+1,col_delka].Value = grid1[_row,col_delka].Value;
					}
				}
			}
		}

		/// <summary>
		/// If the server reports the chosen driver is barred for the date, the driver is reset to
		/// the empty entry, the row is saved without him and the server's message is shown.
		/// </summary>
		private void VypocetRidic()
		{
			int zakaz = 0;
			string message = "";
		
			// The check reads the saved record, so the driver must be saved before this runs.
			SqlDataReader reader = Execution.Sql.ExecToRow("ridic_check",grid1[_row,0].Tag);
			
			if (reader.Read())
			{
				zakaz = Convert.ToInt32(reader["zakaz"]);
				message = reader["message"].ToString();
			}
			reader.Close();

			if (zakaz == 1)
			{
				// 0 is the blank combo entry, which SaveRowToDB stores as null.
				grid1[_row,col_ridic].Value = 0;
				SaveRowToDB();
				MessageBox.Show(message,"Zakázané období řidiče.",
					MessageBoxButtons.OK);
			}
		}

		private void UrcenyRidic()
		{
			if (_ridicID != 0)
			{
				// Convert.ToInt32 of a null cell gives 0, so an empty driver cell is filled too.
				if (Convert.ToInt32(grid1[_row,col_ridic].Value) == 0)
				{
					grid1[_row,col_ridic].Value = _ridicID;
				}
			}
		}

		/// <summary>
		/// Loads everything for one month: car settings, the column layout, combo lists, start
		/// readings, and then each record pair in order while the running odometer, tank and price
		/// are carried from record to record.
		/// </summary>
		public void CompanyCar(int company, int car, int month, int year, int typ)
		{
			// nacteni parametru auta, uzaverky, vztahu k pausalu
			SqlDataReader reader = Execution.Sql.ExecToRow("carproperty", car, year, month);
			if (reader.Read()) 
			{
				rychlost = Convert.ToDouble(reader["rychlost"]);
				if (reader["vyjezd"] != System.DBNull.Value)
				{
					vyjezd = Convert.ToDateTime(reader["vyjezd"]);
				}
				else
				{
					// A missing departure or break falls back to midnight, so the departure is
					// 0:00 and the break 0 minutes.
					vyjezd = new DateTime(year,month,1,0,0,0);
				}
				if (reader["prestavka"] != System.DBNull.Value)
				{
					prestavka = Convert.ToDateTime(reader["prestavka"]);
				}
				else
				{
					prestavka = new DateTime(year,month,1,0,0,0);
				}

				_nahrada_km = 0;
				_cena_phm = 0;
				if (reader["nahrada_km"] != System.DBNull.Value)
				{
					_nahrada_km = Convert.ToDecimal(reader["nahrada_km"]);
				}
				if (reader["cena_phm"] != System.DBNull.Value)
				{
					_cena_phm = Convert.ToDecimal(reader["cena_phm"]);
				}
				if (reader["cena_lpg"] != System.DBNull.Value)
				{
					_cenaLPG = Convert.ToDecimal(reader["cena_lpg"]);
				}
				else
				{
					_cenaLPG = 0;
				}
				if (reader["lpgkm"] != System.DBNull.Value)
				{
					_lpgbenkm = Convert.ToInt32(reader["lpgkm"]);
				}
				else
				{
					_lpgbenkm = 0;
				}
				_zvyseni = Convert.ToDouble(reader["zvyseni"]);
				if (reader["uzaverka"] != System.DBNull.Value)
				{
					uzaverka = Convert.ToDateTime(reader["uzaverka"]);
				}
				else
				{
					uzaverka = new DateTime(1990,1,1,0,0,0);
				}
				_spotreba = Convert.ToDouble(reader["spotreba"]);
				_lpgporucha = Convert.ToBoolean(reader["lpgporucha"]);
				
				_ridicID = (reader["ridic"] == System.DBNull.Value ? 0 : Convert.ToInt32(reader["ridic"]));
				_cenaZDokladu = Convert.ToBoolean(reader["typceny"]);
			}
			reader.Close();

			// Decides whether the computed Monday falls in the loaded month.
			Velikonoce(year,month);

			// nastavení sloupců dle jízdy
			reader = Execution.Sql.ExecToRow("sloupce",car,typ);
			if (reader.Read()) 
			{
				_nadrz = Convert.ToBoolean(reader["nadrz"]);
				_nakup = Convert.ToBoolean(reader["nakup"]);
				_vydaje = Convert.ToBoolean(reader["vydaje"]);
				_nahrada = Convert.ToBoolean(reader["nahrada"]);
				_lpg = Convert.ToBoolean(reader["lpg"]);
				_delka = Convert.ToBoolean(reader["delka"]);
				_jizda = Convert.ToBoolean(reader["jizda"]);
				_motohodiny = Convert.ToBoolean(reader["motohodiny"]);
				_prives = Convert.ToBoolean(reader["prives"]);
				_uceltext = Convert.ToBoolean(reader["uceltext"]);
				_ucel1 = Convert.ToBoolean(reader["ucel1"]);
				_ucel2 = Convert.ToBoolean(reader["ucel2"]);
				_ucel1Nazev = reader["ucel1nazev"].ToString();
				_ucel2Nazev = reader["ucel2nazev"].ToString();
				_motocount = Convert.ToBoolean(reader["motocount"]);
			}
			reader.Close();

			// vytvoření gridu dle jízdy
			int columns = 8;
			
			// Indexes are handed out from left to right. For example, with only length and
			// allowance: purpose 1, route 2, length 3, times 4, readings 5, allowance 6, pump 7,
			// driver 8, note 9, giving 10 columns.
			int call = 1;
			col_ucel = call++;
			if (_ucel1)
			{
				col_ucel1 = call++;
				columns++;
			}
			col_misto = call++;
			
			// The trip-norm layout brings its own km column, so _delka is not checked in that
			// case.
			if (_jizda)
			{
				columns += 2;
				col_jizda = call++;
				col_delka = call++;
			}
			else if (_delka)
			{
				columns++;
				col_delka = call++;
			}
			if (_motohodiny)
			{
				columns += 2;
				col_motohodiny = call;
				call += 2;
			}
			col_cas = call++;
			col_tacho = call++;
			if (_nadrz)
			{
				col_nadrz = call++;
				columns++;
			}
			if (_vydaje)
			{
				col_vydaje = call++;
				columns++;	
			}
			if (_nakup)
			{
				col_nakup = call++;
				columns++; 
				if (_lpg)
				{
					// The extra column after the purchase holds the LPG checkbox; the one after
					// the allowance holds the LPG price.
					call++;
					columns++;
				}
			}
			if (_nahrada)
			{
				col_nahrada = call++;
				columns++;
				if (_lpg)
				{
					call++;
					columns++;
				}
			}
			col_pumpa = call++;
			col_ridic = call++;
			if (_prives)
			{
				col_prives = call++;
				columns++;
			}
			col_poznamka = call++;

			// zjištění počtu řádků
			XPathNodeIterator iterator = Execution.Sql.ExecToXPathIterator("jizdy_gridII", "/row", 
				car, company, year, month);
			// Two header rows plus two per record: 31 records give 64 rows.
			int rows = (iterator.Count + 1)*2;

			// vytvoření a formát gridu
			grid1.Redim(1,1);
			grid1.Redim(rows,columns);
			grid1.FixedRows = 2;

			// nastavení nadpisů gridu
			string header = "";
			// Top header row holds the main captions and the second row the lower-row captions;
			// RowSpan 2 is used where a column has only one value per record.
			grid1[0,0] = new SG2005.Cells.Real.Header();
			grid1[0,0].VisualModel = modelHeader;
			grid1[0,0].RowSpan = 2;
			grid1.Columns[0].Width = 54;

			grid1[0,col_cas] = new SG2005.Cells.Real.ColumnHeader("Čas od", 
				visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
			grid1[1,col_cas] = new SG2005.Cells.Real.ColumnHeader("Čas do", 
				visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
			grid1.Columns[col_cas].Width = 60;

			grid1[0,col_ucel] = new SG2005.Cells.Real.ColumnHeader("Účel", visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
			if (_uceltext)
			{
				grid1[1,col_ucel] = new SG2005.Cells.Real.ColumnHeader("", visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
			}
			else
			{
				grid1[0,col_ucel].RowSpan = 2;
			}

			grid1.Columns[col_ucel].Width = 100;

			if (_ucel1)
			{
				grid1[0,col_ucel1] = new SG2005.Cells.Real.ColumnHeader(_ucel1Nazev, visualColHeader1,
					SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
				if (!_ucel2)
				{
					_ucel2Nazev = "";
				}
				grid1[1,col_ucel1] = new SG2005.Cells.Real.ColumnHeader(_ucel2Nazev, visualColHeader1, 
					SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
				grid1.Columns[col_ucel1].Width = 100;
			}

			grid1[0,col_misto] = new SG2005.Cells.Real.ColumnHeader("Trasa", visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
			grid1[0,col_misto].RowSpan = 2;
			grid1.Columns[col_misto].Width = 150;

			if (_jizda)
			{
				grid1[0,col_jizda] = new SG2005.Cells.Real.ColumnHeader("Jízda", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
				grid1[0,col_jizda].ColumnSpan = 2;

				grid1[1,col_jizda] = new SG2005.Cells.Real.ColumnHeader("[typ]", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
				grid1[1,col_delka] = new SG2005.Cells.Real.ColumnHeader("[km]", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);

				grid1.Columns[col_jizda].Width = 100;
				grid1.Columns[col_delka].Width = 35;
			}
			else if (_delka)
			{
				if (_lpg)
				{
					header = "Z toho b.";
				}
				else
				{
					header = "";
				}
				
				grid1[0,col_delka] = new SG2005.Cells.Real.ColumnHeader("Délka", visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
				grid1[1,col_delka] = new SG2005.Cells.Real.ColumnHeader(header, visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
				grid1.Columns[col_delka].Width = 50;
			}

			if (_motohodiny)
			{
				grid1[0,col_motohodiny] = new SG2005.Cells.Real.ColumnHeader("motohodiny", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
				grid1[0,col_motohodiny].ColumnSpan = 2;

				grid1[1,col_motohodiny] = new SG2005.Cells.Real.ColumnHeader("[typ]", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
				grid1[1,col_motohodiny+1] = new SG2005.Cells.Real.ColumnHeader("[čas]", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);

				grid1.Columns[col_motohodiny].Width = 80;
				grid1.Columns[col_motohodiny+1].Width = 60;
			}

			if (_prives)
			{
				grid1[0,col_prives] = new SG2005.Cells.Real.ColumnHeader("Přívěs", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
				grid1[1,col_prives] = new SG2005.Cells.Real.ColumnHeader("", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
				grid1.Columns[col_prives].Width = 38;
			}

			if (_motocount)
			{
				header = "MTH";
			}
			else
			{
				header = "Tacho";
			}
			
			grid1[0,col_tacho] = new SG2005.Cells.Real.ColumnHeader(header + " od", visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
			grid1[1,col_tacho] = new SG2005.Cells.Real.ColumnHeader(header + " do", visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
			grid1.Columns[col_tacho].Width = 60;

			if (_nadrz)
			{
				grid1[0,col_nadrz] = new SG2005.Cells.Real.ColumnHeader("Nádrž od", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
				grid1[1,col_nadrz] = new SG2005.Cells.Real.ColumnHeader("Nádrž do", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
				grid1.Columns[col_nadrz].Width = 70;
			}

			if (_vydaje)
			{
				grid1[0,col_vydaje] = new SG2005.Cells.Real.ColumnHeader("Výdaje [l]", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
				grid1[1,col_vydaje] = new SG2005.Cells.Real.ColumnHeader("Výdaje Kč", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
				grid1.Columns[col_vydaje].Width = 70;
			}

			if (_nakup)
			{
				grid1[0,col_nakup] = new SG2005.Cells.Real.ColumnHeader("Nákup [l]", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
				if (_lpg)
				{
					grid1[0,col_nakup].ColumnSpan = 2;
				}
				grid1[1,col_nakup] = new SG2005.Cells.Real.ColumnHeader("Nákup Kč", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
				grid1.Columns[col_nakup].Width = 70;
				if (_lpg)
				{
					grid1[1,col_nakup+1] = new SG2005.Cells.Real.ColumnHeader("LPG", 
						visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
					grid1.Columns[col_nakup+1].Width = 30;
				}
			}

			if (_nahrada)
			{
				grid1[0,col_nahrada] = new SG2005.Cells.Real.ColumnHeader("Náhrada Kč", 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
				header = "Náhrada [Kč/l]";
				if (_lpg)
				{
					header = "[Kč/l]";
					grid1[0,col_nahrada].ColumnSpan = 2;
				}

				grid1[1,col_nahrada] = new SG2005.Cells.Real.ColumnHeader(header, 
					visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
				grid1.Columns[col_nahrada].Width = 70;
				if (_lpg)
				{
					grid1.Columns[col_nahrada].Width = 50;
					grid1[1,col_nahrada+1] = new SG2005.Cells.Real.ColumnHeader("LPG", 
						visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
					grid1.Columns[col_nahrada+1].Width = 50;
				}
			}

			grid1[0,col_pumpa] = new SG2005.Cells.Real.ColumnHeader("PHM místo", 
				visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
			grid1[1,col_pumpa] = new SG2005.Cells.Real.ColumnHeader("PHM čas", 
				visualColHeader1, SG2005.BehaviorModels.ColumnHeader.ResizeHeader);
			grid1.Columns[col_pumpa].Width = 76;


			grid1[0,col_ridic] = new SG2005.Cells.Real.ColumnHeader("Řidič", 
				visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
			grid1[0,col_ridic].RowSpan = 2;
			grid1.Columns[col_ridic].Width = 90;

			grid1[0,col_poznamka] = new SG2005.Cells.Real.ColumnHeader("Poznámka", 
				visualColHeader1, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
			grid1[0,col_poznamka].RowSpan = 2;
			grid1.Columns[col_poznamka].Width = 120;

			// naplnění editačních ComboBoxů
			XPathNodeIterator items = Execution.Sql.ExecToXPathIterator("ucely_grid", "/*");

			// Slot 0 pairs value 0 with an empty text, giving every combo a blank entry that
			// SaveRowToDB turns into null; server rows fill from index 1.
			int[] values = new int[items.Count+1];
			string[] texts = new string[items.Count+1];
			values[0] = 0;
			texts[0] = "";
			int i = 1;
			while (items.MoveNext())
			{
				values[i] = Convert.ToInt32(items.Current.GetAttribute("ucel_id", ""));
				texts[i] = items.Current.GetAttribute("nazev", "").ToString();
				i++;
			}
			
			comboUcelyDescription = new SG2005.DataModels.EditorComboBox(
				typeof(int), 
				values, 
				true);
			// Maps the stored ids to the texts shown in the combo.
			new SL2005.ComponentModel.Validator.ValueMapping() {
				DisplayStringList = texts,
				ValueList = values}.BindValidator(comboUcelyDescription);
			comboUcelyDescription.EditableMode = SG2005.EditableMode.Default;
			
			//Ridici
			items = Execution.Sql.ExecToXPathIterator("kontakty", "/*", company);
			
			int[] values2 = new int[items.Count+1];
			string[] texts2 = new string[items.Count+1];
			values2[0] = 0;
			texts2[0] = "";
			i = 1;
			while (items.MoveNext())
			{
				values2[i] = Convert.ToInt32(items.Current.GetAttribute("kontakt_id", ""));
				texts2[i] = items.Current.GetAttribute("nazev", "").ToString();
				i++;
			}
			
			comboRidicDescription = new SG2005.DataModels.EditorComboBox(
				typeof(int), 
				values2, 
				true);
			new SL2005.ComponentModel.Validator.ValueMapping() {
				DisplayStringList = texts2,
				ValueList = values2}.BindValidator(comboRidicDescription);
			comboRidicDescription.EditableMode = SG2005.EditableMode.Default;

			if (_jizda)
			{
				// normy km
				items = Execution.Sql.ExecToXPathIterator("normy_xml", "/*", car, 0);
				
			
				int[] values3 = new int[items.Count+1];
				string[] texts3 = new string[items.Count+1];
				values3[0] = 0;
				texts3[0] = "";
				i = 1;
				while (items.MoveNext())
				{
					values3[i] = Convert.ToInt32(items.Current.GetAttribute("rezim_id", ""));
					texts3[i] = items.Current.GetAttribute("nazev", "").ToString();
					i++;
				}
				
				comboNormyDescription = new SG2005.DataModels.EditorComboBox(
					typeof(int), 
					values3, 
					true);
				new SL2005.ComponentModel.Validator.ValueMapping() {
					DisplayStringList = texts3,
					ValueList = values3}.BindValidator(comboNormyDescription);
				comboNormyDescription.EditableMode = SG2005.EditableMode.Default;
			}
			
			if (_motohodiny)
			{
				// normy mth
				items = Execution.Sql.ExecToXPathIterator("normy_xml", "/*", car, 1);
			
				int[] values3 = new int[items.Count+1];
				string[] texts3 = new string[items.Count+1];
				values3[0] = 0;
				texts3[0] = "";
				i = 1;
				while (items.MoveNext())
				{
					values3[i] = Convert.ToInt32(items.Current.GetAttribute("rezim_id", ""));
					texts3[i] = items.Current.GetAttribute("nazev", "").ToString();
					i++;
				}
				
				comboMotoDescription = new SG2005.DataModels.EditorComboBox(
					typeof(int), 
					values3, 
					true);
				new SL2005.ComponentModel.Validator.ValueMapping() {
					DisplayStringList = texts3,
					ValueList = values3}.BindValidator(comboMotoDescription);
				comboMotoDescription.EditableMode = SG2005.EditableMode.Default;
			}

			// Nastaven Tachometr od pro vypocty
			int tacho_od = 0;
			int mainTacho_do = 0;
			bool smer = false;
			bool zmena = false;
			bool kontrola = false;
			int zmena_den = 0;
			int zmena_min = 0;
			int rozdil = 0;
			int minuty_do = 0;
			
			// Start reading of the month, the reading after an odometer change, the change day and
			// minute, the direction and the warning values.
			reader = Execution.Sql.ExecToRow("tachometr", car, year, month);
			if (reader.Read())
			{
				tacho_od = Convert.ToInt32(reader["tachometr"]);
				mainTacho_do = Convert.ToInt32(reader["tachometr2"]);
				zmena = Convert.ToBoolean(reader["zmena"]);
				kontrola = Convert.ToBoolean(reader["kontrola"]);
				smer = Convert.ToBoolean(reader["smer"]);
				zmena_den = Convert.ToInt32(reader["zmena_den"]);
				zmena_min = Convert.ToInt32(reader["zmena_min"]);
				rozdil = Convert.ToInt32(reader["rozdil"]);
				minuty_do = Convert.ToInt32(reader["minuty_do"]);
			}
			reader.Close();

			if (_motocount)
			{
				_mthCounter.Set(tacho_od, minuty_do, smer);
			}

			// upozornění opdpojení tachometru
			if (kontrola && rozdil > 0)
			{
				_tachoerr = true;
				_tachoerrDif = rozdil;
				_tachoerrDate = new DateTime(year, month, zmena_den);
			}
			else
			{
				_tachoerr = false;
			}

			// Nadrz
			double nadrz_od = 0;
			double vydaje_kc = 0;
			int zmena_den2 = 0;
			double nadrz_od2 = 0;
			bool zmena2 = false;
			// Only type 2 reads the tank start, price and consumption; it also replaces _spotreba
			// and smer, and other types start the tank at 0.
			if (typ == 2)
			{
				reader = Execution.Sql.ExecToRow("nadrz", car, year, month);
				if (reader.Read())
				{
					nadrz_od = Convert.ToDouble(reader["nadrz_od"]);
					vydaje_kc = Convert.ToDouble(reader["vydaje_kcl"]);
					_spotreba = Convert.ToDouble(reader["spotreba"]);
					zmena2 = Convert.ToBoolean(reader["zmena"]);
					smer = Convert.ToBoolean(reader["smer"]);
					nadrz_od2 = Convert.ToDouble(reader["nadrz2"]);
					zmena_den2 = Convert.ToInt32(reader["zmena_den"]);
				}
				reader.Close();
			}
			// Each record is built at row i with the running values left by the records before it,
			// and those values are advanced after the row.
			for (i = 2; i < grid1.RowsCount; i+=2)
			{
				if (iterator.MoveNext()) 
				{
					int yday = Convert.ToInt32(iterator.Current.GetAttribute("id", ""));
					int xday = Convert.ToInt32(iterator.Current.GetAttribute("den", ""));
					
					DateTime temp_date = new DateTime(year, month, yday);
					bool readOnly;
					// A record is read-only when dated on or before uzaverka, or when the server's
					// "zakaz" check returns 1 for that car and day.
					if (temp_date.CompareTo(uzaverka) > 0)
					{
						readOnly = false;
					}
					else
					{
						readOnly = true;
					}

					reader = Execution.Sql.ExecToRow("zakaz", car, yday, year, month);
					if (reader.Read() && Convert.ToInt32(reader.GetValue(0)) == 1)
					{
						readOnly = true;
					}
					reader.Close();
				
					bool weekDay = false;
					// Values above 5 are So and Ne in Den; those days, the computed Monday and
					// rows with svatek "1" get the week styling.
					if (xday > 5) 
					{
						weekDay = true;
					}
					if (_velikonoce && _velikonocePo == yday) 
					{
						weekDay = true;
					}
					if (iterator.Current.GetAttribute("svatek", "").Equals("1")) 
					{
						weekDay = true;
					}
					
					// doplneni ceny za litr
					if (NavigatorAtribut(iterator, "mnozstvi") != string.Empty 
						&& NavigatorAtribut(iterator, "cena_nakup") != string.Empty 
						&& Convert.ToInt32(ValueDouble(iterator, "mnozstvi")) != 0)
					{
						double tPrice = Convert.ToDouble(ValueMoney(iterator, "cena_nakup"));
						double tAmmount = Convert.ToDouble(ValueDouble(iterator, "mnozstvi"));
						vydaje_kc = tPrice / tAmmount;
					}

					// ZMENA TACHOMETRU
					if (zmena) 
					{
						// After the odometer change day, or on that day at or after the change minute,
						// the reading jumps to the new odometer value. It is applied once.
						if (yday > zmena_den) 
						{
							tacho_od = mainTacho_do;
							zmena = false;
						}
						if (yday == zmena_den && iterator.Current.GetAttribute("odjezd", "") != string.Empty)
						{
							DateTime time = Convert.ToDateTime(iterator.Current.GetAttribute("odjezd", ""));
							if ((time.Hour * 60 + time.Minute) >= zmena_min)
							{
								tacho_od = mainTacho_do;
								zmena = false;
							}
						}
					}

					// Zmena Nadrze
					if (zmena2 && yday >= zmena_den2)
					{
						nadrz_od = nadrz_od2;
						zmena2 = false;
					}
					
					// The header joins the day name, the "id" attribute used as day of month, and
					// the month: day 3, id 12, month 4 give "St 12.4.".
					AddCompanyCarRow(i,(Den(xday) + " " + iterator.Current.GetAttribute("id", "") + "." + month.ToString() + "."),
						ValueInt(iterator, "jizda_id"),weekDay, tacho_od,nadrz_od,_spotreba,vydaje_kc,
						ValueDateTime(iterator, "odjezd"), ValueDateTime(iterator, "prijezd"),
						ValueComboInt(iterator, "ucel_id"), 
						ValueString(iterator, "ucelnazev"), ValueString(iterator, "ucelnazev1"),
						ValueString(iterator, "ucelnazev2"), ValueString(iterator, "trasa"),
						ValueInt(iterator, "delka"), ValueDouble(iterator, "mnozstvi"), 
						ValueMoney(iterator, "cena_nakup"), ValueMoney(iterator, "nahrada"), 
						ValueMoney(iterator, "cena_phm"),
						ValueString(iterator, "pumpa_misto"), ValueDateTime(iterator, "pumpa_datum"),
						ValueComboInt(iterator, "kontakt_id"), ValueString(iterator, "poznamka"), 
						ValueString(iterator, "firma"),
						ValueString(iterator, "s_ucel"), 
						iterator.Current.GetAttribute("disable", ""), readOnly,
						ValueString(iterator, "kontakt_jmeno"),
						ValueComboInt(iterator, "normaj1"),
						ValueString(iterator, "nazevj1"),
						ValueInt(iterator, "delka2"),
						ValueComboInt(iterator, "normaj2"),
						ValueString(iterator, "nazevj2"),
						ValueComboInt(iterator, "normam1"),
						ValueString(iterator, "nazevm1"),
						ValueComboInt(iterator, "normam2"),
						ValueString(iterator, "nazevm2"),
						ValueDateTime(iterator, "mth1"),
						ValueDateTime(iterator, "mth2"),
						ValueBool(iterator, "prives"),
						ValueInt(iterator, "lpgkm"),
						ValueBool(iterator, "nakuplpg"),
						ValueMoney(iterator, "cenalpg"),
						ValueBool(iterator, "cenazdokladu"));

					// tachometr ve výpočtu
					if (ValueInt(iterator, "delka") != null)
					{
						tacho_od += Convert.ToInt32(ValueInt(iterator, "delka"));
						nadrz_od -= (Convert.ToDouble(ValueDouble(iterator, "delka")) / 100) * _spotreba;
					}
					if (_jizda && ValueInt(iterator, "delka2") != null)
					{
						tacho_od += Convert.ToInt32(ValueInt(iterator, "delka2"));
					}
					if (ValueDouble(iterator, "mnozstvi") != null)
					{
						nadrz_od += Convert.ToDouble(ValueDouble(iterator, "mnozstvi"));
					}
				}	
			}
		}

		/// <summary>
		/// Builds the cells of one record pair at rows r and r+1; null means empty. The header
		/// cell's Tag keeps the record id, null when unsaved, the route cell's Tag keeps the
		/// RowStyle, and the combo cells' Tags keep the raw ids.
		/// </summary>
		public void AddCompanyCarRow(int r, string header, object id, bool weekDay, 
			int tachometr, double nadrz, double spotreba_plan, double vydaje_kc, 
			object odjezd, object prijezd,
			object ucel, 
			object ucelnazev, object ucelnazev1, object ucelnazev2,
			object trasa, object delka,
			object mnozstvi, object cena, object cenaNahrada, object cenaPhm, object misto, object cas,
			object ridic, object poznamka, object firma, object s_ucel, string disable, bool readOnly,
			object ridicJmeno,
			object normaJ1, object nazevJ1, object delka2, object normaJ2, object nazevJ2,
			object normaM1, object nazevM1, object normaM2, object nazevM2,
			object mth1, object mth2,
			bool prives,
			object lpgkm, bool nakuplpg, object cenalpg, bool zdokladu
			)
		{
			grid1[r,0] = new SG2005.Cells.Real.RowHeader(header);
			grid1[r,0].VisualModel = modelRowHeader;
			grid1[r,0].RowSpan = 2;
			grid1[r,0].Tag = id;
		
			bool enableEdit = true;
			bool cizi = false;
			int tacho2 = 0;
			bool delkaj = false;
			// Readings, tank and expenses are filled only for a record with a length, or with
			// engine times in counting mode.
			if ((_delka && (delka != null || delka2 != null))
				||
				(_motohodiny && _motocount && (mth1 != null || mth2 != null)))
			{
				delkaj = true;
			}
	
			RowStyle rowStyle = new RowStyle();

			if (weekDay) 
			{
				leftModel = weekLeftModel;
				rightModel = weekRightModel;
				checkModel = weekCheck;
				rowStyle.DayStyle = DayType.WeekDay;
			}
			else
			{
				leftModel = workLeftModel;
				rightModel = workRightModel;
				checkModel = workCheck;
				rowStyle.DayStyle = DayType.WorkDay;
			}
			rowStyle.EditStyle = EditType.Editable;
			// disable "1" marks another company's record; that or readOnly switches to disabled
			// colours with editing off, and readOnly then overrides the style to ReadOnly.
			if (disable.Equals("1")) // jsou to jiné firmy?
			{
				cizi = true;
				rowStyle.EditStyle = EditType.AnotherCompany;
			}
			if (disable.Equals("1") | readOnly) 
			{
				leftModel = disLeftModel;
				rightModel = disRightModel;
				checkModel = disCheck;
				enableEdit = false;
			}
			if (readOnly)
			{
				rowStyle.EditStyle = EditType.ReadOnly;
			}

			// čas od
			grid1[r,col_cas] = new SG2005.Cells.Real.Cell(odjezd);
			grid1[r,col_cas].DataModel = new SG2005.DataModels.EditorTime();
			grid1[r,col_cas].VisualModel = rightModel;
			grid1[r,col_cas].Behaviors.Add(eventsBehavior);
			grid1[r,col_cas].DataModel.EditableMode = SG2005.EditableMode.Default;
			grid1[r,col_cas].DataModel.EnableEdit = enableEdit;
			// čas do
			grid1[r+1,col_cas] = new SG2005.Cells.Real.Cell(prijezd);
			grid1[r+1,col_cas].DataModel = new SG2005.DataModels.EditorTime();
			grid1[r+1,col_cas].VisualModel = rightModel;
			grid1[r+1,col_cas].Behaviors.Add(eventsBehavior);
			grid1[r+1,col_cas].DataModel.EditableMode = SG2005.EditableMode.Default;
			grid1[r+1,col_cas].DataModel.EnableEdit = enableEdit;

			// Disabled rows show names as plain text: the purpose name for own records and nothing
			// for another company's.
			if (!enableEdit) 
			{
				if (cizi) 
				{
					grid1[r,col_ucel] = new SG2005.Cells.Real.Cell("", typeof(string));
				}
				else 
				{
					grid1[r,col_ucel] = new SG2005.Cells.Real.Cell(s_ucel, typeof(string));
				}
			}
			else 
			{
				grid1[r,col_ucel] = new SG2005.Cells.Real.Cell(ucel);		
				grid1[r,col_ucel].DataModel = comboUcelyDescription;
				((SL2005.ComponentModel.Validator.IValidator)grid1[r,col_ucel].DataModel).AllowStringConversion = false;
			}
			// Without the purpose text row the purpose cell covers both rows.
			if (!_uceltext)
			{
				grid1[r,col_ucel].RowSpan = 2;
			}
			grid1[r,col_ucel].VisualModel = leftModel;
			grid1[r,col_ucel].Behaviors.Add(eventsBehavior);
			grid1[r,col_ucel].DataModel.EnableEdit = enableEdit;
			// CopyDataToBuffer reads the purpose id from this Tag when the cell shows text.
			grid1[r,col_ucel].Tag = ucel;

			if (_uceltext)
			{
				grid1[r+1,col_ucel] = new SG2005.Cells.Real.Cell(ucelnazev, typeof(string));

				grid1[r+1,col_ucel].VisualModel = leftModel;
				grid1[r+1,col_ucel].Behaviors.Add(eventsBehavior);
				grid1[r+1,col_ucel].DataModel.EditableMode = SG2005.EditableMode.Default;
				grid1[r+1,col_ucel].DataModel.EnableEdit = enableEdit;
			}

			if (_ucel1)			
			{
				grid1[r,col_ucel1] = new SG2005.Cells.Real.Cell(ucelnazev1, typeof(string));

				grid1[r,col_ucel1].VisualModel = leftModel;
				if (!_ucel2)
				{
					grid1[r,col_ucel1].RowSpan = 2;
				}
				grid1[r,col_ucel1].Behaviors.Add(eventsBehavior);
				grid1[r,col_ucel1].DataModel.EditableMode = SG2005.EditableMode.Default;
				grid1[r,col_ucel1].DataModel.EnableEdit = enableEdit;

				if (_ucel2)
				{
					grid1[r+1,col_ucel1] = new SG2005.Cells.Real.Cell(ucelnazev2, typeof(string));

					grid1[r+1,col_ucel1].VisualModel = leftModel;
					grid1[r+1,col_ucel1].Behaviors.Add(eventsBehavior);
					grid1[r+1,col_ucel1].DataModel.EditableMode = SG2005.EditableMode.Default;
					grid1[r+1,col_ucel1].DataModel.EnableEdit = enableEdit;
				}
			}
			
			// trasa
			if (cizi) 
			{
				grid1[r,col_misto] = new SG2005.Cells.Real.Cell(
					"Jízda pro firmu " + firma.ToString()
					, typeof(string));
			}
			else 
			{
				grid1[r,col_misto] = new SG2005.Cells.Real.Cell(trasa, typeof(string));
			}
			grid1[r,col_misto].RowSpan = 2;
			grid1[r,col_misto].VisualModel = leftModel;
			grid1[r,col_misto].Behaviors.Add(eventsBehavior);
			grid1[r,col_misto].DataModel.EditableMode = SG2005.EditableMode.Default;
			grid1[r,col_misto].DataModel.EnableEdit = enableEdit;
			// The menu handlers read edit and day style from here, at the top row of the pair.
			grid1[r,col_misto].Tag = rowStyle;

			// jízda
			if (_jizda)
			{
				if (!enableEdit)
				{
					grid1[r,col_jizda] = new SG2005.Cells.Real.Cell(nazevJ1, typeof(string));
					grid1[r+1,col_jizda] = new SG2005.Cells.Real.Cell(nazevJ2, typeof(string));
				}
				else 
				{
					grid1[r,col_jizda] = new SG2005.Cells.Real.Cell(normaJ1);
					grid1[r,col_jizda].DataModel = comboNormyDescription;
					((SL2005.ComponentModel.Validator.IValidator)grid1[r,col_jizda].DataModel).AllowStringConversion = false;

					grid1[r+1,col_jizda] = new SG2005.Cells.Real.Cell(normaJ2);
					grid1[r+1,col_jizda].DataModel = comboNormyDescription;
					((SL2005.ComponentModel.Validator.IValidator)grid1[r+1,col_jizda].DataModel).AllowStringConversion = false;
				}
				// Norm ids are kept in the Tags for copying from rows that show names.
				grid1[r,col_jizda].Tag = normaJ1;
				grid1[r+1,col_jizda].Tag = normaJ2;
				grid1[r,col_jizda].VisualModel = leftModel;
				grid1[r,col_jizda].Behaviors.Add(eventsBehavior);
				grid1[r,col_jizda].DataModel.EnableEdit = enableEdit;
				grid1[r+1,col_jizda].VisualModel = leftModel;
				grid1[r+1,col_jizda].Behaviors.Add(eventsBehavior);
				grid1[r+1,col_jizda].DataModel.EnableEdit = enableEdit;

				if (enableEdit)
				{
					grid1[r,col_delka] = new SG2005.Cells.Real.Cell(delka,numEditorEnabled);
				}
				else
				{
					grid1[r,col_delka] = new SG2005.Cells.Real.Cell(delka,numEditor);

				}
				grid1[r,col_delka].VisualModel = rightModel;
				grid1[r,col_delka].Behaviors.Add(eventsBehavior);
				if (enableEdit)
				{
					grid1[r+1,col_delka] = new SG2005.Cells.Real.Cell(delka2,numEditorEnabled);
				}
				else
				{
					grid1[r+1,col_delka] = new SG2005.Cells.Real.Cell(delka2,numEditor);
				}
				grid1[r+1,col_delka].VisualModel = rightModel;
				grid1[r+1,col_delka].Behaviors.Add(eventsBehavior);
			}
			else if (_delka)
			{
				if (enableEdit)
				{
					grid1[r,col_delka] = new SG2005.Cells.Real.Cell(delka,numEditorEnabled);
				}
				else
				{
					grid1[r,col_delka] = new SG2005.Cells.Real.Cell(delka,numEditor);
				}
				// Without LPG the km cell covers both rows; with LPG the lower row holds the LPG
				// km value.
				if (!_lpg)
				{
					grid1[r,col_delka].RowSpan = 2;
				}
				grid1[r,col_delka].VisualModel = rightModel;
				grid1[r,col_delka].Behaviors.Add(eventsBehavior);
				if (_lpg)
				{
					if (enableEdit)
					{
						grid1[r+1,col_delka] = new SG2005.Cells.Real.Cell(lpgkm,numEditorEnabled);
					}
					else
					{
						grid1[r+1,col_delka] = new SG2005.Cells.Real.Cell(lpgkm,numEditor);
					}
					grid1[r+1,col_delka].VisualModel = rightModel;
					grid1[r+1,col_delka].Behaviors.Add(eventsBehavior);
				}
			}

			// motohodiny
			if (_motohodiny)
			{
				if (!enableEdit)
				{
					grid1[r,col_motohodiny] = new SG2005.Cells.Real.Cell(nazevM1, typeof(string));
					grid1[r+1,col_motohodiny] = new SG2005.Cells.Real.Cell(nazevM2, typeof(string));
				}
				else 
				{
					grid1[r,col_motohodiny] = new SG2005.Cells.Real.Cell(normaM1);
					grid1[r,col_motohodiny].DataModel = comboMotoDescription;
					((SL2005.ComponentModel.Validator.IValidator)grid1[r,col_motohodiny].DataModel).AllowStringConversion = false;

					grid1[r+1,col_motohodiny] = new SG2005.Cells.Real.Cell(normaM2);
					grid1[r+1,col_motohodiny].DataModel = comboMotoDescription;
					((SL2005.ComponentModel.Validator.IValidator)grid1[r+1,col_motohodiny].DataModel).AllowStringConversion = false;
				}
				grid1[r,col_motohodiny].Tag = normaM1;
				grid1[r+1,col_motohodiny].Tag = normaM2;
				grid1[r,col_motohodiny].VisualModel = leftModel;
				grid1[r,col_motohodiny].Behaviors.Add(eventsBehavior);
				grid1[r,col_motohodiny].DataModel.EnableEdit = enableEdit;
				grid1[r+1,col_motohodiny].VisualModel = leftModel;
				grid1[r+1,col_motohodiny].Behaviors.Add(eventsBehavior);
				grid1[r+1,col_motohodiny].DataModel.EnableEdit = enableEdit;
			
				grid1[r,col_motohodiny+1] = new SG2005.Cells.Real.Cell(mth1);
				grid1[r,col_motohodiny+1].DataModel = new SG2005.DataModels.EditorTime();
				grid1[r,col_motohodiny+1].VisualModel = rightModel;
				grid1[r,col_motohodiny+1].Behaviors.Add(eventsBehavior);
				grid1[r,col_motohodiny+1].DataModel.EditableMode = SG2005.EditableMode.Default;
				grid1[r,col_motohodiny+1].DataModel.EnableEdit = enableEdit;
				grid1[r+1,col_motohodiny+1] = new SG2005.Cells.Real.Cell(mth2);
				grid1[r+1,col_motohodiny+1].DataModel = new SG2005.DataModels.EditorTime(); 
				grid1[r+1,col_motohodiny+1].VisualModel = rightModel;
				grid1[r+1,col_motohodiny+1].Behaviors.Add(eventsBehavior);
				grid1[r+1,col_motohodiny+1].DataModel.EditableMode = SG2005.EditableMode.Default;
				grid1[r+1,col_motohodiny+1].DataModel.EnableEdit = enableEdit;
			}

			// příves
			if (_prives)
			{
				grid1[r,col_prives] = new SG2005.Cells.Real.CheckBox(prives);
				grid1[r,col_prives].RowSpan = 2;
				grid1[r,col_prives].VisualModel = checkModel;
				grid1[r,col_prives].Behaviors.Add(eventsBehavior);
				grid1[r,col_prives].DataModel.EnableEdit = enableEdit;
			}
	
			// tacho, nádrž, výdaje
			if (delkaj)
			{	
				// The counter is shown before and after adding the record's times: 100 h 20 min
				// shows 100, adding 1:50 gives 102 h 10 min and shows 102.
				if (_motocount)
				{
					// pro mth je počátek počítán vždy přesně a dopředu 
					grid1[r,col_tacho] = new SG2005.Cells.Real.Cell(_mthCounter.State, typeof(int));
					_mthCounter.Add(mth1);
					_mthCounter.Add(mth2);
					grid1[r+1,col_tacho] = new SG2005.Cells.Real.Cell(_mthCounter.State, typeof(int));
				}

				else
				{
					// The bottom reading adds both legs: 5000 plus 40 and 12 gives 5052.
					if (delka != null)
					{
						tacho2 += Convert.ToInt32(delka);
					}
					if (delka2 != null)
					{
						tacho2 += Convert.ToInt32(delka2);
					}
					grid1[r,col_tacho] = new SG2005.Cells.Real.Cell(tachometr, typeof(int));
					grid1[r+1,col_tacho] = new SG2005.Cells.Real.Cell(tachometr + tacho2, typeof(int));
				}

				grid1[r,col_tacho].DataModel.EnableEdit = false;
				grid1[r+1,col_tacho].DataModel.EnableEdit = false;

				if (_nadrz)
				{
					grid1[r,col_nadrz] = new SG2005.Cells.Real.Cell(nadrz);
					grid1[r,col_nadrz].DataModel = doubleEditor1;
					// A 40 litre level, 150 km at 6 per 100 and a 20 litre purchase give a bottom
					// level of 40 - 9 + 20 = 51.
					nadrz -= (Convert.ToDouble(delka) / 100) * spotreba_plan;
					if (mnozstvi != null)
					{
						nadrz += Convert.ToDouble(mnozstvi);
					}
					grid1[r+1,col_nadrz] = new SG2005.Cells.Real.Cell(nadrz);
					grid1[r+1,col_nadrz].DataModel = doubleEditor1;
				}

				// Litres are km / 100 * _spotreba and the amount is litres times price; the cells
				// stay empty when consumption or price is 0.
				if (_vydaje)
				{
					if (_spotreba == 0)
					{
						grid1[r,col_vydaje] = new SG2005.Cells.Real.Cell(null);
					}
					else
					{
						grid1[r,col_vydaje] = new SG2005.Cells.Real.Cell(Convert.ToDouble(Convert.ToDouble(delka) / 100 * _spotreba));
					}
					grid1[r,col_vydaje].DataModel = doubleEditor1;
					if (vydaje_kc == 0 || _spotreba == 0)
					{
						grid1[r+1,col_vydaje] = new SG2005.Cells.Real.Cell(null);
					}
					else
					{
						grid1[r+1,col_vydaje] = new SG2005.Cells.Real.Cell(Convert.ToDecimal(Convert.ToDouble(delka) / 100 * _spotreba * vydaje_kc));
					}
					grid1[r+1,col_vydaje].DataModel = currencyEditor;
				}
			}
			else
			{
				// Without a length no readings appear, and the tank is shown only for a purchase,
				// as the level before and after it.
				grid1[r,col_tacho] = new SG2005.Cells.Real.Cell(null, typeof(int));
				grid1[r,col_tacho].DataModel.EnableEdit = false;
				grid1[r+1,col_tacho] = new SG2005.Cells.Real.Cell(null, typeof(int));
				grid1[r+1,col_tacho].DataModel.EnableEdit = false;

				if (_nadrz)
				{
					if (mnozstvi != null)
					{
						grid1[r,col_nadrz] = new SG2005.Cells.Real.Cell(nadrz);
						grid1[r+1,col_nadrz] = new SG2005.Cells.Real.Cell((nadrz + Convert.ToDouble(mnozstvi)));
					}
					else
					{
						grid1[r,col_nadrz] = new SG2005.Cells.Real.Cell(null);
						grid1[r+1,col_nadrz] = new SG2005.Cells.Real.Cell(null);
					}
					grid1[r,col_nadrz].DataModel = doubleEditor1;
					grid1[r+1,col_nadrz].DataModel = doubleEditor1;
				}

				if (_vydaje)
				{
					grid1[r,col_vydaje] = new SG2005.Cells.Real.Cell(null);
					grid1[r,col_vydaje].DataModel = doubleEditor1;
					grid1[r+1,col_vydaje] = new SG2005.Cells.Real.Cell(null);
					grid1[r+1,col_vydaje].DataModel = currencyEditor;
				}

				if (mnozstvi != null)
				{
					nadrz += Convert.ToDouble(mnozstvi);
				}
			}
			grid1[r,col_tacho].VisualModel = rightModel;
			grid1[r,col_tacho].Behaviors.Add(eventsBehavior);
			grid1[r+1,col_tacho].VisualModel = rightModel;
			grid1[r+1,col_tacho].Behaviors.Add(eventsBehavior);

			if (_nadrz)
			{
				grid1[r,col_nadrz].VisualModel = rightModel;
				grid1[r,col_nadrz].Behaviors.Add(eventsBehavior);
				grid1[r+1,col_nadrz].VisualModel = rightModel;
				grid1[r+1,col_nadrz].Behaviors.Add(eventsBehavior);
			}

			if (_vydaje)
			{
				grid1[r,col_vydaje].VisualModel = rightModel;
				grid1[r,col_vydaje].Behaviors.Add(eventsBehavior);
				grid1[r+1,col_vydaje].VisualModel = rightModel;
				grid1[r+1,col_vydaje].Behaviors.Add(eventsBehavior);
			}
			
			// nahrada
			if (_nahrada)
			{
				grid1[r,col_nahrada] = new SG2005.Cells.Real.Cell(cenaNahrada);
				grid1[r+1,col_nahrada] = new SG2005.Cells.Real.Cell(cenaPhm);
				// The lower cell's Tag carries the price-entered flag used by VypocetNahrada and
				// SaveRowToDB.
				grid1[r+1,col_nahrada].Tag = zdokladu;
				if (_lpg)
				{
					grid1[r,col_nahrada].ColumnSpan = 2;
					grid1[r+1,col_nahrada+1] = new SG2005.Cells.Real.Cell(cenalpg);
				}
				// The allowance itself is always read-only; only the price per litre, and the LPG
				// price, can be edited.
				grid1[r,col_nahrada].DataModel = currencyEditor;
				if (enableEdit)
				{
					grid1[r+1,col_nahrada].DataModel = currencyEditorEnabled;
					if (_lpg)
					{
						grid1[r+1,col_nahrada+1].DataModel = currencyEditorEnabled;
					}
				}
				else
				{
					grid1[r+1,col_nahrada].DataModel = currencyEditor;
					if (_lpg)
					{
						grid1[r+1,col_nahrada+1].DataModel = currencyEditor;
					}
				}
				grid1[r,col_nahrada].VisualModel = rightModel;
				grid1[r,col_nahrada].Behaviors.Add(eventsBehavior);
				grid1[r+1,col_nahrada].VisualModel = rightModel;
				grid1[r+1,col_nahrada].Behaviors.Add(eventsBehavior);
				if (_lpg)
				{
					grid1[r+1,col_nahrada+1].VisualModel = rightModel;
					grid1[r+1,col_nahrada+1].Behaviors.Add(eventsBehavior);
				}
			}
			
			// nakup
			if (_nakup)
			{
				grid1[r,col_nakup] = new SG2005.Cells.Real.Cell(mnozstvi);
				grid1[r,col_nakup].Behaviors.Add(eventsBehavior);
				if (_lpg)
				{
					grid1[r,col_nakup].ColumnSpan = 2;
				}
				grid1[r,col_nakup].VisualModel = rightModel;
				if (enableEdit)
				{
					grid1[r,col_nakup].DataModel = doubleEditorEnabled;
				}
				else
				{
					grid1[r,col_nakup].DataModel = doubleEditor;
				}
				grid1[r+1,col_nakup] = new SG2005.Cells.Real.Cell(cena);
				grid1[r+1,col_nakup].Behaviors.Add(eventsBehavior);
				grid1[r+1,col_nakup].VisualModel = rightModel;
				if (enableEdit)
				{
					grid1[r+1,col_nakup].DataModel = currencyEditorEnabled;
				}
				else
				{
					grid1[r+1,col_nakup].DataModel = currencyEditor;
				}
				if (_lpg)
				{
					grid1[r+1,col_nakup+1] = new SG2005.Cells.Real.CheckBox(nakuplpg);
					grid1[r+1,col_nakup+1].VisualModel = checkModel;
					grid1[r+1,col_nakup+1].Behaviors.Add(eventsBehavior);
					grid1[r+1,col_nakup+1].DataModel.EnableEdit = enableEdit;
				}
			}

			// doplneni
			grid1[r,col_pumpa] = new SG2005.Cells.Real.Cell(misto , typeof(string));
			grid1[r,col_pumpa].VisualModel = leftModel;
			grid1[r,col_pumpa].Behaviors.Add(eventsBehavior);
			grid1[r,col_pumpa].DataModel.EditableMode = SG2005.EditableMode.Default;
			grid1[r,col_pumpa].DataModel.EnableEdit = enableEdit;

			grid1[r+1,col_pumpa] = new SG2005.Cells.Real.Cell(cas);
			grid1[r+1,col_pumpa].DataModel = new SG2005.DataModels.EditorTime();
			grid1[r+1,col_pumpa].VisualModel = leftModel;
			grid1[r+1,col_pumpa].Behaviors.Add(eventsBehavior);
			grid1[r+1,col_pumpa].DataModel.EditableMode = SG2005.EditableMode.Default;
			grid1[r+1,col_pumpa].DataModel.EnableEdit = enableEdit;

			// The driver column follows the purpose pattern: names for disabled rows, a combo with
			// the id for editable ones.
			if (!enableEdit)
			{
				if (cizi) 
				{
					grid1[r,col_ridic] = new SG2005.Cells.Real.Cell("", typeof(string));
				}
				else 
				{
					grid1[r,col_ridic] = new SG2005.Cells.Real.Cell(ridicJmeno, typeof(string));
				}
				grid1[r,col_ridic].DataModel.EnableEdit = false;
			}
			else 
			{
				grid1[r,col_ridic] = new SG2005.Cells.Real.Cell(ridic);
				grid1[r,col_ridic].DataModel = comboRidicDescription;
				((SL2005.ComponentModel.Validator.IValidator)grid1[r,col_ridic].DataModel).AllowStringConversion = false;
			}
			
			grid1[r,col_ridic].RowSpan = 2;
			grid1[r,col_ridic].VisualModel = leftModel;
			grid1[r,col_ridic].Behaviors.Add(eventsBehavior);
			grid1[r,col_ridic].Tag = ridic;

			grid1[r,col_poznamka] = new SG2005.Cells.Real.Cell(poznamka, typeof(string));
			grid1[r,col_poznamka].RowSpan = 2;
			grid1[r,col_poznamka].VisualModel = leftModel;
			grid1[r,col_poznamka].Behaviors.Add(eventsBehavior);
			grid1[r,col_poznamka].DataModel.EditableMode = SG2005.EditableMode.Default;
			grid1[r,col_poznamka].DataModel.EnableEdit = enableEdit;

			// vyska celého řádku
			grid1.Rows[r].Height = 20;
			grid1.Rows[r+1].Height = 20;
		}


		/// <summary>
		/// Maps 1 to 7 onto two-letter day names for the row headers; any other value gives an
		/// empty text.
		/// </summary>
		private string Den(int day)
		{
			switch (day) 
			{
				case 1: return "Po";
				case 2: return "Út";
				case 3: return "St";
				case 4: return "Čt";
				case 5: return "Pá";
				case 6: return "So";
				case 7: return "Ne";
				default: return "";
			}
		}

		/// <summary>
		/// Uses the well-known Gregorian Easter computation with integer arithmetic, vMesic being 3
		/// or 4; the day after the result is then checked against the loaded month.
		/// </summary>
		private void Velikonoce(int EYear, int mesic)
		{
			int zz = EYear % 19;
			int stoleti = EYear / 100;
			int gg = (stoleti - stoleti/4 - (8*stoleti+13)/25 + (19*zz) + 15) % 30;
			int ww = gg - gg / 28 * (1 - gg / 28 * (29 / (gg + 1)) * ((21 - zz) / 11));
			int jj = (EYear + (EYear / 4) + ww + 2 - stoleti + (stoleti / 4)) % 7;
			int ee = ww - jj;
			int vMesic = 3 + ((ee + 40) / 44);
			int vDen = ee + 28 - 31 * (vMesic / 4);
			DateTime pondeli = new DateTime(EYear, vMesic, vDen).AddDays(1);
			if (pondeli.Month == mesic)
			{
				_velikonoce = true;
				_velikonocePo = pondeli.Day;
			}
			else
			{
				_velikonoce = false;
			}
		}

		private object ValueMoney(XPathNodeIterator iterator, string column)
		{
			// A missing attribute reads as an empty string, which becomes null.
			if (iterator.Current.GetAttribute(column, "") == String.Empty)
			{
				return null;
			}

			// The en-US culture makes "." the decimal separator whatever the user's culture is.
			System.Globalization.CultureInfo mycommand = new System.Globalization.CultureInfo(
				"en-US");

			return Decimal.Parse(iterator.Current.GetAttribute(column, ""), mycommand);
		}

		/// <summary>
		/// An empty attribute becomes 0, so the combo shows its blank entry.
		/// </summary>
		private object ValueComboInt(XPathNodeIterator iterator, string column)
		{
			if (iterator.Current.GetAttribute(column, "") == String.Empty)
			{
				return 0;
			}
			return Int32.Parse(iterator.Current.GetAttribute(column, ""));
		}

		private object ValueInt(XPathNodeIterator iterator, string column)
		{
			if (iterator.Current.GetAttribute(column, "") == String.Empty)
			{
				return null;
			}

			return Int32.Parse(iterator.Current.GetAttribute(column, ""));
		}

		private object ValueInt(SqlDataReader reader, string column)
		{
			// DBNull becomes null.
			if (reader[column] == Convert.DBNull)
			{
				return null;
			}
			return Convert.ToInt32(reader[column]);
		}

		private object ValueString(XPathNodeIterator iterator, string column)
		{
			if (iterator.Current.GetAttribute(column, "") == String.Empty)
			{
				return null;
			}
			return iterator.Current.GetAttribute(column, "");
		}

		private string NavigatorAtribut(XPathNodeIterator iterator, string column)
		{
			return iterator.Current.GetAttribute(column, "");
		}

		private object ValueDateTime(XPathNodeIterator iterator, string column)
		{
			if (iterator.Current.GetAttribute(column, "") == String.Empty)
			{
				return null;
			}
			// Unlike the number readers, dates are parsed with the current culture.
			return DateTime.Parse(iterator.Current.GetAttribute(column, ""));
		}

		/// <summary>
		/// "0" and empty mean false; any other text means true.
		/// </summary>
		private bool ValueBool(XPathNodeIterator iterator, string column)
		{
			if (iterator.Current.GetAttribute(column, "").Equals("0") || iterator.Current.GetAttribute(column, "") == String.Empty)
			{
				return false;
			}
			return true;
		}

		private object ValueDouble(XPathNodeIterator iterator, string column)
		{
			if (iterator.Current.GetAttribute(column, "") == String.Empty)
			{
				return null;
			}

			System.Globalization.CultureInfo mycommand = new System.Globalization.CultureInfo(
				"en-US");

			return Double.Parse(iterator.Current.GetAttribute(column, ""), mycommand);
		}

		private object ValueDouble(SqlDataReader reader, string column)
		{
			if (reader[column] == Convert.DBNull)
			{
				return null;
			}
			return Convert.ToDouble(reader[column]);
		}


		private void OnCompanyChanged(object sender, CompanyChangedEventArgs e)
		{
			// Resets the focus state; with _row 0, OnActionRaised ignores actions until a data
			// cell gets focus.
			_row = 0;
			_downrow = false;
			_column = 1;
			_valueChanged = false;

			_company = e.CompanyID;
			_car = e.CarID;
			_year = e.Year;
			_month = e.Month;
			_typ = e.Typ;
			
			label1.Text = " " + e.CompanyName + " - " + e.CarName + " - " + e.Month.ToString() + "." + e.Year.ToString();

			// The server flag only chooses the caption about how fuel prices are entered for the
			// company.
			if ((Convert.ToBoolean(Execution.Sql.ExecToValue("firma_typceny", e.CompanyID))))
			{
				labelTypCeny.Text = "  Cena PHM se v knize jízd zadává u této firmy bez DPH";
			}
			else
			{
				labelTypCeny.Text = "  Cena PHM se v knize jízd zadává u této firmy včetně DPH";
			}
			CompanyCar(e.CompanyID,e.CarID,e.Month,e.Year,e.Typ);
			CarCompanyStats();
		}

		private void OnRouteChanged(object sender, RouteChangedEventArgs e)
		{
			if (e.Type != RouteChangedType.TrasaInfo)
			{
				return;
			}

			// Only a focused, editable data pair takes the route; a trailing ";" is dropped, so
			// "A;B;" becomes "A;B".
			if (_row > 1 && grid1[_row,col_misto].DataModel.EnableEdit == true )
			{
				string trasa;
				if (e.PopisTrasy.EndsWith(";"))
				{
					trasa = e.PopisTrasy.Substring(0, e.PopisTrasy.Length-1);
				}
				else
				{
					trasa = e.PopisTrasy;
				}

				grid1[_row,col_misto].Value = trasa;
				grid1[_row,col_delka].Value = e.DelkaTrasy;

				// Same order as FullSaveAndCompute without the default driver, with the route's
				// travel time passed for the arrival.
				VypocetCas(e.CasTrasy);
				VypocetNahrada(false);
				VypocetLPGKm();
				SaveRowToDB();
				VypocetTachometr();
				VypocetNadrz();
				VypocetVydaje(false);

				CarCompanyStats();
			}
		}

		private void CarCompanyStats()
		{
			// Nothing is read from the server while no one listens.
			if (JizdyMessages != null)
			{
				MessageEventArgs args = new MessageEventArgs();
				
				// tachometr
				Warnings warnings = new Warnings(_car);
				if (_tachoerr)
				{
					args.Type = IconType.Problem;
					warnings.TachoRozdil = _tachoerrDif;
					warnings.TachoDate = _tachoerrDate;
				}
				else
				{
					args.Type = IconType.Ok;
				}
				args.Warning = warnings;

				// uzaverka je mozna
				if (uzaverka.Year > 1990)
				{
					args.Uzaverka = "Uzávěrka: " + uzaverka.ToShortDateString();
				}

				SqlDataReader reader;
				// Type 2 shows distance and either engine hours or consumption against norm,
				// chosen by "rn"; other types show allowance totals and what remains of the plan.
				if (_typ == 2)
				{
					reader = Execution.Sql.ExecToRow("prehled", _car, _company, _year, _month);
					if (reader.Read())
					{
						if (Convert.ToBoolean(reader["rn"]))
						{
							args.Text1 = "V měsíci najeto " + Convert.ToDouble(reader["km_mesic"]).ToString() + " km; " +
								"odpracováno " + reader["hodiny_mesic"].ToString() + " mth";
							args.Text2 = "V roce najeto " + Convert.ToDouble(reader["km_rok"]).ToString() + " km; " +
								"odpracováno " + reader["hodiny_rok"].ToString() + " mth";
							args.Text3 = "V roce nakoupeno " + reader["nakup_rok"].ToString() + " l";
						}
						else
						{
							args.Text1 = "V měsíci najeto: " + Convert.ToDouble(reader["km_mesic"]).ToString() + " km";
							args.Text2 = "Průměrná spotřeba v roce: " + Convert.ToDouble(reader["spotreba_rok"]).ToString("#.00") + " l/100 km";
							args.Text3 = " = " + Convert.ToInt32(reader["norma_proc"]).ToString() + " % normy";
							if (reader["typnadrze"].ToString().Equals("1"))
							{
								args.Text3 += " / " + Convert.ToInt32(reader["plan_proc"]).ToString() + " % předpokládané spotřeby";
							}
						}
					}
				}
				else
				{
					reader = Execution.Sql.ExecToRow("nahrady", _car, _company, _year, _month);
					if (reader.Read())
					{
						args.Text1 = "Součet náhrad: " + Convert.ToDouble(reader["auto_mesic"]).ToString("#.00") + " Kč";
						args.Text2 = "Firma za měsíc: " + Convert.ToDouble(reader["firma_mesic"]).ToString("#.00") + " Kč";
						args.Text3 = "Firma za rok: " + Convert.ToDouble(reader["firma_rok"]).ToString("#.00") + " Kč";
						if (reader["firma_plan"] != System.DBNull.Value)
						{
							args.Text3 += "    Zbývá do plánu: " + Convert.ToDouble(reader["firma_plan"]).ToString("#.00") + " Kč";
						}
					}
				}
				// When the server returns no row the texts stay unset but the event is still
				// raised.
				reader.Close();
				JizdyMessages(this,args);
			}
		}

		private void OnActionRaised(object sender, ActionEventArgs e)
		{
			// Rows 0 and 1 are headers, so actions need a focused data pair.
			if (_row < 2)
			{
				return;
			}
			switch (e.Action)
			{
				case ActionType.AddRow: 
					menuAddRow_Click(null,null); 
					break;
				case ActionType.DeleteRow: 
					menuDelRow_Click(null,null); 
					break;
				case ActionType.AddBack: 
					menuJizdaZpet_Click(null,null); 
					break;
				case ActionType.Rewerse: 
					menuSmerTrasy_Click(null,null); 
					break;
				case ActionType.Cut: 
					menuCutData_Click(null,null); 
					break;
				case ActionType.Copy: 
					menuCopyData_Click(null,null); 
					break;
				case ActionType.Paste: 
					menuInsertData_Click(null,null); 
					break;
				case ActionType.Trasa: 
					CopyTrasaToRow(e.Trasa); 
					break;
			}
		}

		#region Proměnné FD

		/// <summary>
		/// Created in Load and shared by cut, copy, paste and the return trip; it also remembers
		/// the car and company it was filled from.
		/// </summary>
		private RowCopyBuffer _copyBuffer;
		
		#endregion

		private void menuTisk_Click(object sender, System.EventArgs e)
		{
			// The export window opens modeless; its menu item is hidden.
			SOLNOVO.Export.ExportKJ dlg = new SOLNOVO.Export.ExportKJ();
			dlg.Show();
		}
		#region MTHCounter

		/// <summary>
		/// Running engine-hours total kept as hours and minutes; the values added or taken off are
		/// time-of-day values whose hour and minute are used.
		/// </summary>
		private class MTHCounter
		{
			int _mins;
			int _hours;
      
			public MTHCounter() 
			{
					
			}

			public void Add(object time) 
			{
				if (time != null) 
				{
					DateTime tmp = Convert.ToDateTime(time);
					_hours += tmp.Hour;
					_mins += tmp.Minute;
					// Minutes carry into hours: 5 h 40 min plus 0:35 gives 5 h 75, then 6 h 15
					// min.
					if (_mins >= 60) 
					{
						_mins -= 60;
						_hours += 1;
					}
				}
			}

			public void Sub(object time) 
			{
				// Null and "0" are ignored; 6 h 15 min minus 0:35 borrows an hour, giving 5 h 40
				// min.
				if (time != null && !time.ToString().Equals("0")) 
				{
					DateTime tmp = Convert.ToDateTime(time);
					_hours -= tmp.Hour;
					_mins -= tmp.Minute;
					if (_mins < 0) 
					{
						_mins += 60;
						_hours -= 1;
					}
				}
			}

			public void Set(int hours) 
			{
				_hours = hours;
				_mins = 0;
			}

			public void Set(int hours, int mins) 
			{
				_hours = hours;
				_mins = mins;
			}

	 
			/// <summary>
			/// With direction set, the counter is primed for walking backwards, so it starts one
			/// hour below and counts down the minutes. For example, Set(10, 15, true) gives 9 h 45
			/// min. When mins is 0, the 60 is turned back to 0 and the hour is kept, so Set(10, 0,
			/// true) gives 10 h 0 min rather than 9 h 60 min.
			/// </summary>
			public void Set(int hours, int mins, bool direction) 
			{
				if (direction) 
				{
					_hours = (hours - 1);
					_mins = (60 - mins);
					if (_mins == 60) 
					{
						_hours = hours;
						_mins = 0;
					}
				}
				else 
				{
					_hours = hours;
					_mins = mins;
				}
			}

			/// <summary>
			/// Rounds to whole hours, with exactly 30 minutes rounding down: 9 h 31 gives 10, 9 h
			/// 30 gives 9.
			/// </summary>
			public int State {
				get {
					if (_mins > 30) 
					{
						return _hours + 1;
					} 
					else 
					{
						return _hours;						
					}
				}
			}
		}
		#endregion

		public delegate void JizdyMessagesEventHandler(object sender, MessageEventArgs e);

	}
}
