/*
 * A dialog with four tab pages, each built around a grid that a DataGridWrapper fills and saves
 * through named SQL commands. The constructor flag decides at Load which pages are shown. Load
 * also runs two commands before filling the agreed-rate grids, then lets a FormFiller load the
 * rest of the form and the foreign-rate grid. The buttons on the agreed-rate pages run bulk SQL
 * commands and then reload their grid. Escape or OK closes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using static SOLNOVO.Execution;
using FlatControls;

namespace SOLNOVO.CP
{
	/// <summary>
	/// Nothing is read from the database in the constructor. Every grid stays empty until the Load
	/// event runs.
	/// </summary>
	public class Stravne:Form
	{
		/// <summary>
		/// This is also read after loading. When it is false, tabPageSjednane is disposed at the
		/// end of Load.
		/// </summary>
		private bool _show;
		private FlatButton buttonOK;
		private FlatButton buttonTisk;
		private TabControl tabStravne;
		private TabPage tabPageSazby;
		private TabPage tabPageSjednane;
		private Label label1;
		private Label label2;
		private TabPage tabPageZahranici;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label13;
		private Label label17;
		private SG2005.Grid gridStravne;
		private SG2005.Grid gridSjednane;
		private SG2005.Grid gridZahranici;
		/// <summary>
		/// All four wrappers are created in frmStravne_Load. The button handlers call Select on
		/// wrapperSjednane and wrapperSjednane07, so they rely on Load having run first.
		/// </summary>
		private DataGridWrapper wrapperStravne;
		private DataGridWrapper wrapperSjednane;
		private DataGridWrapper wrapperZahr;
		/// <summary>
		/// It is bound to the whole form in Load and used there only.
		/// </summary>
		private FormFiller _filler;
		private ListBox listSvet;
		private ListBox listZeme;
		private Label label6;
		private Label label18;
		private FlatButton buttonSet;
		private FlatButton buttonAll;
		private Label label30;
		private FlatTextBox sazba5;
		private Label label14;
		private Label label15;
		private Label label12;
		private Label label31;
		private FlatTextBox sazba12;
		private FlatTextBox sazba18;
		private Label label10;
		private Label label11;
		private Label label7;
		private FlatTextBox obed;
		private FlatTextBox vecere;
		private FlatTextBox snidane;
		private Label label8;
		private Label label9;
		private TabPage tabPageSjednane07;
		private Label label16;
		private Label label19;
		private Label label20;
		private Label label21;
		private Label label22;
		private Label label23;
		private Label label24;
		private Label label25;
		private Label label26;
		private Label label27;
		private Label label28;
		private Label label29;
		private Label label32;
		private Label label33;
		private FlatCheckBox chValidace;
		private Label label34;
		private Label label35;
		private Label label36;
		private FlatButton buttonAll07;
		private FlatButton buttonSet07;
		private SG2005.Grid gridSjednane07;
		private DataGridWrapper wrapperSjednane07;
		private FlatTextBox k5;
		private FlatTextBox s18;
		private FlatTextBox k12;
		private FlatTextBox k18;
		private FlatTextBox s12;
		private FlatTextBox s5;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// show decides whether the agreed-rate tabs are included.
		/// </summary>
		public Stravne(bool show)
		{
			_show=show;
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
			// Nothing in this class assigns components, so the null check keeps this from
			// throwing.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Stravne));
			this.buttonOK = new FlatControls.FlatButton();
			this.buttonTisk = new FlatControls.FlatButton();
			this.tabStravne = new System.Windows.Forms.TabControl();
			this.tabPageSazby = new System.Windows.Forms.TabPage();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.gridStravne = new SG2005.Grid();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.tabPageSjednane = new System.Windows.Forms.TabPage();
			this.sazba18 = new FlatControls.FlatTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.obed = new FlatControls.FlatTextBox();
			this.vecere = new FlatControls.FlatTextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.sazba12 = new FlatControls.FlatTextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.snidane = new FlatControls.FlatTextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.sazba5 = new FlatControls.FlatTextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.buttonAll = new FlatControls.FlatButton();
			this.buttonSet = new FlatControls.FlatButton();
			this.label18 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.gridSjednane = new SG2005.Grid();
			this.label4 = new System.Windows.Forms.Label();
			this.tabPageZahranici = new System.Windows.Forms.TabPage();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.listZeme = new System.Windows.Forms.ListBox();
			this.listSvet = new System.Windows.Forms.ListBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.gridZahranici = new SG2005.Grid();
			this.tabPageSjednane07 = new System.Windows.Forms.TabPage();
			this.label33 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.k5 = new FlatControls.FlatTextBox();
			this.k12 = new FlatControls.FlatTextBox();
			this.k18 = new FlatControls.FlatTextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.chValidace = new FlatControls.FlatCheckBox();
			this.s18 = new FlatControls.FlatTextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.s12 = new FlatControls.FlatTextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.s5 = new FlatControls.FlatTextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.buttonAll07 = new FlatControls.FlatButton();
			this.buttonSet07 = new FlatControls.FlatButton();
			this.label26 = new System.Windows.Forms.Label();
			this.gridSjednane07 = new SG2005.Grid();
			this.label27 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.tabStravne.SuspendLayout();
			this.tabPageSazby.SuspendLayout();
			this.tabPageSjednane.SuspendLayout();
			this.gridSjednane.SuspendLayout();
			this.tabPageZahranici.SuspendLayout();
			this.tabPageSjednane07.SuspendLayout();
			this.gridSjednane07.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonTisk
			// 
			resources.ApplyResources(this.buttonTisk, "buttonTisk");
			this.buttonTisk.Name = "buttonTisk";
			// 
			// tabStravne
			// 
			this.tabStravne.Controls.Add(this.tabPageSazby);
			this.tabStravne.Controls.Add(this.tabPageSjednane);
			this.tabStravne.Controls.Add(this.tabPageZahranici);
			this.tabStravne.Controls.Add(this.tabPageSjednane07);
			resources.ApplyResources(this.tabStravne, "tabStravne");
			this.tabStravne.Name = "tabStravne";
			this.tabStravne.SelectedIndex = 0;
			// 
			// tabPageSazby
			// 
			this.tabPageSazby.Controls.Add(this.label9);
			this.tabPageSazby.Controls.Add(this.label8);
			this.tabPageSazby.Controls.Add(this.gridStravne);
			this.tabPageSazby.Controls.Add(this.label1);
			this.tabPageSazby.Controls.Add(this.label2);
			resources.ApplyResources(this.tabPageSazby, "tabPageSazby");
			this.tabPageSazby.Name = "tabPageSazby";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// gridStravne
			// 
			resources.ApplyResources(this.gridStravne, "gridStravne");
			this.gridStravne.AutoSizeMinHeight = 10;
			this.gridStravne.AutoSizeMinWidth = 10;
			this.gridStravne.AutoStretchColumnsToFitWidth = false;
			this.gridStravne.AutoStretchRowsToFitHeight = false;
			this.gridStravne.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridStravne.CustomSort = false;
			this.gridStravne.GridToolTipActive = true;
			this.gridStravne.Name = "gridStravne";
			this.gridStravne.SpecialKeys = SG2005.GridSpecialKeys.Default;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// tabPageSjednane
			// 
			this.tabPageSjednane.Controls.Add(this.sazba18);
			this.tabPageSjednane.Controls.Add(this.label7);
			this.tabPageSjednane.Controls.Add(this.obed);
			this.tabPageSjednane.Controls.Add(this.vecere);
			this.tabPageSjednane.Controls.Add(this.label11);
			this.tabPageSjednane.Controls.Add(this.label10);
			this.tabPageSjednane.Controls.Add(this.sazba12);
			this.tabPageSjednane.Controls.Add(this.label31);
			this.tabPageSjednane.Controls.Add(this.label12);
			this.tabPageSjednane.Controls.Add(this.snidane);
			this.tabPageSjednane.Controls.Add(this.label15);
			this.tabPageSjednane.Controls.Add(this.label14);
			this.tabPageSjednane.Controls.Add(this.sazba5);
			this.tabPageSjednane.Controls.Add(this.label30);
			this.tabPageSjednane.Controls.Add(this.buttonAll);
			this.tabPageSjednane.Controls.Add(this.buttonSet);
			this.tabPageSjednane.Controls.Add(this.label18);
			this.tabPageSjednane.Controls.Add(this.label3);
			this.tabPageSjednane.Controls.Add(this.gridSjednane);
			resources.ApplyResources(this.tabPageSjednane, "tabPageSjednane");
			this.tabPageSjednane.Name = "tabPageSjednane";
			// 
			// sazba18
			// 
			this.sazba18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.sazba18, "sazba18");
			this.sazba18.Name = "sazba18";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// obed
			// 
			this.obed.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.obed, "obed");
			this.obed.Name = "obed";
			// 
			// vecere
			// 
			this.vecere.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.vecere, "vecere");
			this.vecere.Name = "vecere";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// sazba12
			// 
			this.sazba12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.sazba12, "sazba12");
			this.sazba12.Name = "sazba12";
			// 
			// label31
			// 
			resources.ApplyResources(this.label31, "label31");
			this.label31.Name = "label31";
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// snidane
			// 
			this.snidane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.snidane, "snidane");
			this.snidane.Name = "snidane";
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// sazba5
			// 
			this.sazba5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.sazba5, "sazba5");
			this.sazba5.Name = "sazba5";
			// 
			// label30
			// 
			resources.ApplyResources(this.label30, "label30");
			this.label30.Name = "label30";
			// 
			// buttonAll
			// 
			resources.ApplyResources(this.buttonAll, "buttonAll");
			this.buttonAll.Name = "buttonAll";
			this.buttonAll.Click += new System.EventHandler(this.buttonAll_Click);
			// 
			// buttonSet
			// 
			resources.ApplyResources(this.buttonSet, "buttonSet");
			this.buttonSet.Name = "buttonSet";
			this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
			// 
			// label18
			// 
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// gridSjednane
			// 
			resources.ApplyResources(this.gridSjednane, "gridSjednane");
			this.gridSjednane.AutoSizeMinHeight = 10;
			this.gridSjednane.AutoSizeMinWidth = 10;
			this.gridSjednane.AutoStretchColumnsToFitWidth = false;
			this.gridSjednane.AutoStretchRowsToFitHeight = false;
			this.gridSjednane.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridSjednane.Controls.Add(this.label4);
			this.gridSjednane.CustomSort = false;
			this.gridSjednane.GridToolTipActive = true;
			this.gridSjednane.Name = "gridSjednane";
			this.gridSjednane.SpecialKeys = SG2005.GridSpecialKeys.Default;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// tabPageZahranici
			// 
			this.tabPageZahranici.Controls.Add(this.label6);
			this.tabPageZahranici.Controls.Add(this.label5);
			this.tabPageZahranici.Controls.Add(this.listZeme);
			this.tabPageZahranici.Controls.Add(this.listSvet);
			this.tabPageZahranici.Controls.Add(this.label13);
			this.tabPageZahranici.Controls.Add(this.label17);
			this.tabPageZahranici.Controls.Add(this.gridZahranici);
			resources.ApplyResources(this.tabPageZahranici, "tabPageZahranici");
			this.tabPageZahranici.Name = "tabPageZahranici";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// listZeme
			// 
			this.listZeme.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.listZeme, "listZeme");
			this.listZeme.Name = "listZeme";
			// 
			// listSvet
			// 
			this.listSvet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.listSvet, "listSvet");
			this.listSvet.Name = "listSvet";
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// gridZahranici
			// 
			resources.ApplyResources(this.gridZahranici, "gridZahranici");
			this.gridZahranici.AutoSizeMinHeight = 10;
			this.gridZahranici.AutoSizeMinWidth = 10;
			this.gridZahranici.AutoStretchColumnsToFitWidth = false;
			this.gridZahranici.AutoStretchRowsToFitHeight = false;
			this.gridZahranici.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridZahranici.CustomSort = false;
			this.gridZahranici.GridToolTipActive = true;
			this.gridZahranici.Name = "gridZahranici";
			this.gridZahranici.SpecialKeys = SG2005.GridSpecialKeys.Default;
			// 
			// tabPageSjednane07
			// 
			this.tabPageSjednane07.Controls.Add(this.label33);
			this.tabPageSjednane07.Controls.Add(this.label32);
			this.tabPageSjednane07.Controls.Add(this.k5);
			this.tabPageSjednane07.Controls.Add(this.k12);
			this.tabPageSjednane07.Controls.Add(this.k18);
			this.tabPageSjednane07.Controls.Add(this.label29);
			this.tabPageSjednane07.Controls.Add(this.label36);
			this.tabPageSjednane07.Controls.Add(this.label35);
			this.tabPageSjednane07.Controls.Add(this.label34);
			this.tabPageSjednane07.Controls.Add(this.chValidace);
			this.tabPageSjednane07.Controls.Add(this.s18);
			this.tabPageSjednane07.Controls.Add(this.label16);
			this.tabPageSjednane07.Controls.Add(this.label20);
			this.tabPageSjednane07.Controls.Add(this.s12);
			this.tabPageSjednane07.Controls.Add(this.label21);
			this.tabPageSjednane07.Controls.Add(this.label22);
			this.tabPageSjednane07.Controls.Add(this.label23);
			this.tabPageSjednane07.Controls.Add(this.label24);
			this.tabPageSjednane07.Controls.Add(this.s5);
			this.tabPageSjednane07.Controls.Add(this.label25);
			this.tabPageSjednane07.Controls.Add(this.buttonAll07);
			this.tabPageSjednane07.Controls.Add(this.buttonSet07);
			this.tabPageSjednane07.Controls.Add(this.label26);
			this.tabPageSjednane07.Controls.Add(this.gridSjednane07);
			this.tabPageSjednane07.Controls.Add(this.label28);
			this.tabPageSjednane07.Controls.Add(this.label19);
			resources.ApplyResources(this.tabPageSjednane07, "tabPageSjednane07");
			this.tabPageSjednane07.Name = "tabPageSjednane07";
			// 
			// label33
			// 
			resources.ApplyResources(this.label33, "label33");
			this.label33.Name = "label33";
			// 
			// label32
			// 
			resources.ApplyResources(this.label32, "label32");
			this.label32.Name = "label32";
			// 
			// k5
			// 
			this.k5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.k5, "k5");
			this.k5.Name = "k5";
			// 
			// k12
			// 
			this.k12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.k12, "k12");
			this.k12.Name = "k12";
			// 
			// k18
			// 
			this.k18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.k18, "k18");
			this.k18.Name = "k18";
			// 
			// label29
			// 
			resources.ApplyResources(this.label29, "label29");
			this.label29.Name = "label29";
			// 
			// label36
			// 
			resources.ApplyResources(this.label36, "label36");
			this.label36.Name = "label36";
			// 
			// label35
			// 
			resources.ApplyResources(this.label35, "label35");
			this.label35.Name = "label35";
			// 
			// label34
			// 
			resources.ApplyResources(this.label34, "label34");
			this.label34.Name = "label34";
			// 
			// chValidace
			// 
			resources.ApplyResources(this.chValidace, "chValidace");
			this.chValidace.Name = "chValidace";
			// 
			// s18
			// 
			this.s18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.s18, "s18");
			this.s18.Name = "s18";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// label20
			// 
			resources.ApplyResources(this.label20, "label20");
			this.label20.Name = "label20";
			// 
			// s12
			// 
			this.s12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.s12, "s12");
			this.s12.Name = "s12";
			// 
			// label21
			// 
			resources.ApplyResources(this.label21, "label21");
			this.label21.Name = "label21";
			// 
			// label22
			// 
			resources.ApplyResources(this.label22, "label22");
			this.label22.Name = "label22";
			// 
			// label23
			// 
			resources.ApplyResources(this.label23, "label23");
			this.label23.Name = "label23";
			// 
			// label24
			// 
			resources.ApplyResources(this.label24, "label24");
			this.label24.Name = "label24";
			// 
			// s5
			// 
			this.s5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.s5, "s5");
			this.s5.Name = "s5";
			// 
			// label25
			// 
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			// 
			// buttonAll07
			// 
			resources.ApplyResources(this.buttonAll07, "buttonAll07");
			this.buttonAll07.Name = "buttonAll07";
			this.buttonAll07.Click += new System.EventHandler(this.buttonAll07_Click);
			// 
			// buttonSet07
			// 
			resources.ApplyResources(this.buttonSet07, "buttonSet07");
			this.buttonSet07.Name = "buttonSet07";
			this.buttonSet07.Click += new System.EventHandler(this.buttonSet07_Click);
			// 
			// label26
			// 
			resources.ApplyResources(this.label26, "label26");
			this.label26.Name = "label26";
			// 
			// gridSjednane07
			// 
			resources.ApplyResources(this.gridSjednane07, "gridSjednane07");
			this.gridSjednane07.AutoSizeMinHeight = 10;
			this.gridSjednane07.AutoSizeMinWidth = 10;
			this.gridSjednane07.AutoStretchColumnsToFitWidth = false;
			this.gridSjednane07.AutoStretchRowsToFitHeight = false;
			this.gridSjednane07.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridSjednane07.Controls.Add(this.label27);
			this.gridSjednane07.CustomSort = false;
			this.gridSjednane07.GridToolTipActive = true;
			this.gridSjednane07.Name = "gridSjednane07";
			this.gridSjednane07.SpecialKeys = SG2005.GridSpecialKeys.Default;
			// 
			// label27
			// 
			resources.ApplyResources(this.label27, "label27");
			this.label27.Name = "label27";
			// 
			// label28
			// 
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			// 
			// label19
			// 
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// Stravne
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tabStravne);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonTisk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Stravne";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmStravne_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmStravne_KeyPress);
			this.tabStravne.ResumeLayout(false);
			this.tabPageSazby.ResumeLayout(false);
			this.tabPageSjednane.ResumeLayout(false);
			this.tabPageSjednane.PerformLayout();
			this.gridSjednane.ResumeLayout(false);
			this.tabPageZahranici.ResumeLayout(false);
			this.tabPageSjednane07.ResumeLayout(false);
			this.tabPageSjednane07.PerformLayout();
			this.gridSjednane07.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmStravne_KeyPress(object sender, KeyPressEventArgs e)
		{
			// 27 is Escape. KeyPreview lets the form see it before the focused control does.
			if(e.KeyChar==27)
			{
				Close();
			}
		}

		private void buttonZavrit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// It only closes the form and runs no SQL command itself.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void frmStravne_Load(object sender, EventArgs e)
		{
			// Pages are rebuilt on every load, so the tab order is set here. The agreed-rate tabs
			// appear only when show is true, newest scheme first.
			tabStravne.TabPages.Clear();
			if(_show)
			{
				// 2007
				tabStravne.TabPages.Add(tabPageSjednane07);
				tabStravne.TabPages.Add(tabPageSjednane);
			}
			// These two pages are added whatever show says, after any agreed-rate pages, so they
			// come last.
			tabStravne.TabPages.Add(tabPageSazby);
			tabStravne.TabPages.Add(tabPageZahranici);
			// The two agreed-rate wrappers below get only an update command name. This wrapper and
			// wrapperZahr also get insert and delete command names.
			wrapperStravne=new DataGridWrapper(gridStravne,"grid.stravne.xml","stravne","stravne_update","stravne_insert","stravne_delete");
			wrapperStravne.Fill();
			// Runs before the wrapper fills, so the grid shows the table as this command leaves
			// it. The same applies to "sjednane07_set" below.
			Sql.Execute("sjednane_set");
			wrapperSjednane=new DataGridWrapper(gridSjednane,"grid.sjednane.xml","sjednane","sjednane_update");
			wrapperSjednane.Fill();
			Sql.Execute("sjednane07_set");
			// Both agreed-rate grids save through the same "sjednane_update" command.
			wrapperSjednane07=new DataGridWrapper(gridSjednane07,"grid.sjednane07.xml","sjednane07","sjednane_update");
			wrapperSjednane07.Fill();
			// This wrapper gets no Fill call here. Its data arrives through the filler instead.
			wrapperZahr=new DataGridWrapper(gridZahranici,"grid.zahranicni.xml","zahrstravne","zahrstravne_update","zahrstravne_insert","zahrstravne_delete");
			_filler=new FormFiller(this,"form.stravne.xml");
			// The parameter and the foreign-rate wrapper are registered before Select, which uses
			// them.
			_filler.Param("zcp",1);
			_filler.Control("wrapperZahr",wrapperZahr);
			_filler.Select();
			// This runs after Select, so it works on the list as Select left it.
			_filler.ControlValue("listSvet",5,"listbox");
			if(!_show)
			{
				// This runs after all the fills above, so gridSjednane is still alive while its
				// wrapper fills it.
				tabPageSjednane.Dispose();
			}
		}

		private void buttonAll_Click(object sender, EventArgs e)
		{
			Sql.Execute("sjednane_all");
			// The bulk change happens in the database, so the grid is reloaded to show it.
			wrapperSjednane.Select();
		}

		private void buttonSet_Click(object sender, EventArgs e)
		{
			// Decimal points are turned into commas, so the command receives comma-separated
			// decimals whichever separator was typed. The trailing 0 selects the older scheme;
			// buttonSet07_Click passes 1 to the same command for the newer one.
			Sql.Execute("sjednane_updateall",sazba5.Text.Replace(".",","),sazba12.Text.Replace(".",","),sazba18.Text.Replace(".",","),snidane.Text.Replace(".",","),obed.Text.Replace(".",","),vecere.Text.Replace(".",","),0);
			// For example, typing 12.5 in sazba5 sends 12,5. A value already typed with a comma
			// passes through unchanged. Only the older grid is reloaded here.
			wrapperSjednane.Select();
		}

		private void buttonAll07_Click(object sender, EventArgs e)
		{
			// This does the same as buttonAll_Click, but with the command and grid for the newer
			// scheme.
			Sql.Execute("sjednane07_all");
			wrapperSjednane07.Select();
		}

		private void buttonSet07_Click(object sender, EventArgs e)
		{
			// Same command as the older scheme, with 1 as the last argument. The k fields fill the
			// places that take breakfast, lunch and dinner there.
			Sql.Execute("sjednane_updateall",s5.Text.Replace(".",","),s12.Text.Replace(".",","),s18.Text.Replace(".",","),k5.Text.Replace(".",","),k12.Text.Replace(".",","),k18.Text.Replace(".",","),1);
			// Only gridSjednane07 is reloaded, even though the command is the one buttonSet_Click
			// also uses.
			wrapperSjednane07.Select();
		}
	}
}
