using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace SOLNOVO.CP
{
    public partial class Prikaz : System.Windows.Forms.Form
    {
        #region Designer Code

        /// <summary>
        /// Builds all tabs and controls; the hidden text boxes hold values without showing them to
        /// the user.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Prikaz));
			this.buttonOK = new FlatControls.FlatButton();
			this.buttonZavrit = new FlatControls.FlatButton();
			this.buttonStorno = new FlatControls.FlatButton();
			this.tabPrikaz = new System.Windows.Forms.TabControl();
			this.tabPagePrikaz = new System.Windows.Forms.TabPage();
			this.cprok = new FlatControls.FlatTextBox();
			this.groupZPStravne = new System.Windows.Forms.GroupBox();
			this.lzp12text = new System.Windows.Forms.Label();
			this.lzp6text = new System.Windows.Forms.Label();
			this.lzp1text = new System.Windows.Forms.Label();
			this.lzp03 = new System.Windows.Forms.Label();
			this.jidlozp03 = new FlatControls.FlatTextBox();
			this.lzpJidlo = new System.Windows.Forms.Label();
			this.lzp12 = new System.Windows.Forms.Label();
			this.lzp6 = new System.Windows.Forms.Label();
			this.lzp1 = new System.Windows.Forms.Label();
			this.kracenizp12 = new FlatControls.FlatTextBox();
			this.kracenizp6 = new FlatControls.FlatTextBox();
			this.kracenizp1 = new FlatControls.FlatTextBox();
			this.lKapesne2 = new System.Windows.Forms.Label();
			this.lStravne2 = new System.Windows.Forms.Label();
			this.lKapesne1 = new System.Windows.Forms.Label();
			this.lStravne1 = new System.Windows.Forms.Label();
			this.kapesne = new FlatControls.FlatTextBox();
			this.snizeniStravne = new FlatControls.FlatTextBox();
			this.cpzjizd = new FlatControls.FlatTextBox();
			this.checkZahranicni = new FlatControls.FlatCheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.panelPK = new System.Windows.Forms.Panel();
			this.radioTyp1 = new FlatControls.FlatRadioButton();
			this.radioTyp0 = new FlatControls.FlatRadioButton();
			this.radioButton4 = new FlatControls.FlatRadioButton();
			this.radioButton3 = new FlatControls.FlatRadioButton();
			this.radioButton2 = new FlatControls.FlatRadioButton();
			this.radioButton1 = new FlatControls.FlatRadioButton();
			this.cptyp = new FlatControls.FlatTextBox();
			this.cpstav = new FlatControls.FlatTextBox();
			this.comboProstredek = new FlatControls.FlatComboBox();
			this.label29 = new System.Windows.Forms.Label();
			this.jinyUcel = new FlatControls.FlatTextBox();
			this.numericVydaje = new System.Windows.Forms.NumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.groupAuto = new System.Windows.Forms.GroupBox();
			this.checkSilnicniDan = new FlatControls.FlatCheckBox();
			this.labelNorma = new System.Windows.Forms.Label();
			this.labelPHM = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.buttonAuta = new FlatControls.FlatButton();
			this.label11 = new System.Windows.Forms.Label();
			this.comboAuto = new FlatControls.FlatComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textSpolucestujici = new FlatControls.FlatTextBox();
			this.buttonSpolucestujici = new FlatControls.FlatButton();
			this.groupPocatek = new System.Windows.Forms.GroupBox();
			this.txtZemeP = new FlatControls.FlatTextBox();
			this.idZemeP = new FlatControls.FlatTextBox();
			this.butZemePocatek = new FlatControls.FlatButton();
			this.textPocatekMisto = new FlatControls.FlatTextBox();
			this.buttonPocatek = new FlatControls.FlatButton();
			this.label24 = new System.Windows.Forms.Label();
			this.datetimeHodina = new FlatControls.DateTimeSlicker();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonUcely = new FlatControls.FlatButton();
			this.comboUcely = new FlatControls.FlatComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupMisto = new System.Windows.Forms.GroupBox();
			this.txtZemeJ = new FlatControls.FlatTextBox();
			this.idZemeJ = new FlatControls.FlatTextBox();
			this.butZemeJednani = new FlatControls.FlatButton();
			this.buttonJednani = new FlatControls.FlatButton();
			this.textJednaniMisto = new FlatControls.FlatTextBox();
			this.buttonMista = new FlatControls.FlatButton();
			this.label4 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.listMista = new System.Windows.Forms.ListBox();
			this.groupKonec = new System.Windows.Forms.GroupBox();
			this.idZemeK = new FlatControls.FlatTextBox();
			this.txtZemeK = new FlatControls.FlatTextBox();
			this.butZemeKonec = new FlatControls.FlatButton();
			this.buttonKonec = new FlatControls.FlatButton();
			this.textKonecMisto = new FlatControls.FlatTextBox();
			this.datetimeDatum = new FlatControls.DateTimeSlicker();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.groupSazby = new System.Windows.Forms.GroupBox();
			this.jidlo03 = new FlatControls.FlatTextBox();
			this.l03 = new System.Windows.Forms.Label();
			this.lJidlo = new System.Windows.Forms.Label();
			this.kraceni18 = new FlatControls.FlatTextBox();
			this.kraceni12 = new FlatControls.FlatTextBox();
			this.kraceni5 = new FlatControls.FlatTextBox();
			this.sazba18 = new FlatControls.FlatTextBox();
			this.sazba12 = new FlatControls.FlatTextBox();
			this.sazba5 = new FlatControls.FlatTextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.l12 = new System.Windows.Forms.Label();
			this.l18 = new System.Windows.Forms.Label();
			this.l5 = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.tabZalohySum = new System.Windows.Forms.TabPage();
			this.labelError = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.gridPrepocty = new SG2005.Grid();
			this.tabPageVyuctovani = new System.Windows.Forms.TabPage();
			this.grid3 = new SG2005.Grid();
			this.grid2 = new SG2005.Grid();
			this.buttonRadekPridat = new FlatControls.FlatButton();
			this.buttonRadekOdebrat = new FlatControls.FlatButton();
			this.tabPrubeh = new System.Windows.Forms.TabPage();
			this.label41 = new System.Windows.Forms.Label();
			this.gridPrubeh = new SG2005.Grid();
			this.gridSmeny = new SG2005.Grid();
			this.buttonPrubehAdd = new FlatControls.FlatButton();
			this.buttonPrubehDel = new FlatControls.FlatButton();
			this.label42 = new System.Windows.Forms.Label();
			this.tabZalohy = new System.Windows.Forms.TabPage();
			this.buttonZalohaSet = new FlatControls.FlatButton();
			this.label40 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.gridZalohy = new SG2005.Grid();
			this.gridVydaje = new SG2005.Grid();
			this.buttonZalohaAdd = new FlatControls.FlatButton();
			this.buttonZalohaDel = new FlatControls.FlatButton();
			this.tabNaroky = new System.Windows.Forms.TabPage();
			this.gridNaroky = new SG2005.Grid();
			this.gridCelkem = new SG2005.Grid();
			this.buttonNarokAdd = new FlatControls.FlatButton();
			this.buttonNarokDel = new FlatControls.FlatButton();
			this.tabPagePoznamka = new System.Windows.Forms.TabPage();
			this.checkPoznamka = new FlatControls.FlatCheckBox();
			this.txtPoznamka = new System.Windows.Forms.TextBox();
			this.tabPagePodpisy = new System.Windows.Forms.TabPage();
			this.listDoklady = new System.Windows.Forms.ListBox();
			this.label43 = new System.Windows.Forms.Label();
			this.dokladDel = new FlatControls.FlatButton();
			this.dokladAdd = new FlatControls.FlatButton();
			this.vpDoklad = new FlatControls.FlatTextBox();
			this.comboDoplatekVyplatil = new FlatControls.FlatComboBox();
			this.label18 = new System.Windows.Forms.Label();
			this.textDokladCislo = new FlatControls.FlatTextBox();
			this.datetimeVyplatil = new FlatControls.DateTimeSlicker();
			this.comboVyplatil = new FlatControls.FlatComboBox();
			this.label17 = new System.Windows.Forms.Label();
			this.comboPovolil = new FlatControls.FlatComboBox();
			this.datetimePovolil = new FlatControls.DateTimeSlicker();
			this.label19 = new System.Windows.Forms.Label();
			this.datetimeZpravaPodana = new FlatControls.DateTimeSlicker();
			this.label20 = new System.Windows.Forms.Label();
			this.comboSchvalil = new FlatControls.FlatComboBox();
			this.datetimeSchvalil = new FlatControls.DateTimeSlicker();
			this.label21 = new System.Windows.Forms.Label();
			this.comboVyuctoval = new FlatControls.FlatComboBox();
			this.datetimeVyuctoval = new FlatControls.DateTimeSlicker();
			this.label22 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.datetimeUpravil = new FlatControls.DateTimeSlicker();
			this.comboUpravil = new FlatControls.FlatComboBox();
			this.comboDoplatekPrijal = new FlatControls.FlatComboBox();
			this.datetimeDoplatekPrijal = new FlatControls.DateTimeSlicker();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.datetimeDoplatekVyplatil = new FlatControls.DateTimeSlicker();
			this.comboVyuctovaniSchvalil = new FlatControls.FlatComboBox();
			this.datetimeVyuctovaniSchvalil = new FlatControls.DateTimeSlicker();
			this.label27 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.textDoklad = new FlatControls.FlatTextBox();
			this.firma = new FlatControls.FlatTextBox();
			this.zamestnanec = new FlatControls.FlatTextBox();
			this.textDatum = new FlatControls.FlatTextBox();
			this.timerPostLoad = new System.Windows.Forms.Timer(this.components);
			this.buttonInfo = new FlatControls.FlatButton();
			this.tabPrikaz.SuspendLayout();
			this.tabPagePrikaz.SuspendLayout();
			this.groupZPStravne.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panelPK.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericVydaje)).BeginInit();
			this.groupAuto.SuspendLayout();
			this.groupPocatek.SuspendLayout();
			this.groupMisto.SuspendLayout();
			this.groupKonec.SuspendLayout();
			this.groupSazby.SuspendLayout();
			this.tabZalohySum.SuspendLayout();
			this.tabPageVyuctovani.SuspendLayout();
			this.tabPrubeh.SuspendLayout();
			this.tabZalohy.SuspendLayout();
			this.tabNaroky.SuspendLayout();
			this.tabPagePoznamka.SuspendLayout();
			this.tabPagePodpisy.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(633, 540);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonZavrit
			// 
			this.buttonZavrit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonZavrit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonZavrit.Location = new System.Drawing.Point(714, 540);
			this.buttonZavrit.Name = "buttonZavrit";
			this.buttonZavrit.Size = new System.Drawing.Size(75, 23);
			this.buttonZavrit.TabIndex = 1;
			this.buttonZavrit.Text = "Storno";
			this.buttonZavrit.Click += new System.EventHandler(this.buttonZavrit_Click);
			// 
			// buttonStorno
			// 
			this.buttonStorno.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStorno.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonStorno.Location = new System.Drawing.Point(8, 540);
			this.buttonStorno.Name = "buttonStorno";
			this.buttonStorno.Size = new System.Drawing.Size(128, 23);
			this.buttonStorno.TabIndex = 2;
			this.buttonStorno.Text = "Stornovat vyúčtování";
			this.buttonStorno.Click += new System.EventHandler(this.buttonStorno_Click);
			// 
			// tabPrikaz
			// 
			this.tabPrikaz.Controls.Add(this.tabPagePrikaz);
			this.tabPrikaz.Controls.Add(this.tabZalohySum);
			this.tabPrikaz.Controls.Add(this.tabPageVyuctovani);
			this.tabPrikaz.Controls.Add(this.tabPrubeh);
			this.tabPrikaz.Controls.Add(this.tabZalohy);
			this.tabPrikaz.Controls.Add(this.tabNaroky);
			this.tabPrikaz.Controls.Add(this.tabPagePoznamka);
			this.tabPrikaz.Controls.Add(this.tabPagePodpisy);
			this.tabPrikaz.Location = new System.Drawing.Point(8, 56);
			this.tabPrikaz.Name = "tabPrikaz";
			this.tabPrikaz.SelectedIndex = 0;
			this.tabPrikaz.Size = new System.Drawing.Size(781, 480);
			this.tabPrikaz.TabIndex = 3;
			// 
			// tabPagePrikaz
			// 
			this.tabPagePrikaz.Controls.Add(this.cprok);
			this.tabPagePrikaz.Controls.Add(this.groupZPStravne);
			this.tabPagePrikaz.Controls.Add(this.cpzjizd);
			this.tabPagePrikaz.Controls.Add(this.checkZahranicni);
			this.tabPagePrikaz.Controls.Add(this.groupBox2);
			this.tabPagePrikaz.Controls.Add(this.cptyp);
			this.tabPagePrikaz.Controls.Add(this.cpstav);
			this.tabPagePrikaz.Controls.Add(this.comboProstredek);
			this.tabPagePrikaz.Controls.Add(this.label29);
			this.tabPagePrikaz.Controls.Add(this.jinyUcel);
			this.tabPagePrikaz.Controls.Add(this.numericVydaje);
			this.tabPagePrikaz.Controls.Add(this.label12);
			this.tabPagePrikaz.Controls.Add(this.groupAuto);
			this.tabPagePrikaz.Controls.Add(this.label9);
			this.tabPagePrikaz.Controls.Add(this.textSpolucestujici);
			this.tabPagePrikaz.Controls.Add(this.buttonSpolucestujici);
			this.tabPagePrikaz.Controls.Add(this.groupPocatek);
			this.tabPagePrikaz.Controls.Add(this.buttonUcely);
			this.tabPagePrikaz.Controls.Add(this.comboUcely);
			this.tabPagePrikaz.Controls.Add(this.label1);
			this.tabPagePrikaz.Controls.Add(this.groupMisto);
			this.tabPagePrikaz.Controls.Add(this.groupKonec);
			this.tabPagePrikaz.Controls.Add(this.groupSazby);
			this.tabPagePrikaz.Location = new System.Drawing.Point(4, 22);
			this.tabPagePrikaz.Name = "tabPagePrikaz";
			this.tabPagePrikaz.Size = new System.Drawing.Size(773, 454);
			this.tabPagePrikaz.TabIndex = 0;
			this.tabPagePrikaz.Text = "Příkaz";
			// 
			// cprok
			// 
			this.cprok.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cprok.Location = new System.Drawing.Point(712, 192);
			this.cprok.Name = "cprok";
			this.cprok.Size = new System.Drawing.Size(24, 20);
			this.cprok.TabIndex = 34;
			this.cprok.Visible = false;
			// 
			// groupZPStravne
			// 
			this.groupZPStravne.Controls.Add(this.lzp12text);
			this.groupZPStravne.Controls.Add(this.lzp6text);
			this.groupZPStravne.Controls.Add(this.lzp1text);
			this.groupZPStravne.Controls.Add(this.lzp03);
			this.groupZPStravne.Controls.Add(this.jidlozp03);
			this.groupZPStravne.Controls.Add(this.lzpJidlo);
			this.groupZPStravne.Controls.Add(this.lzp12);
			this.groupZPStravne.Controls.Add(this.lzp6);
			this.groupZPStravne.Controls.Add(this.lzp1);
			this.groupZPStravne.Controls.Add(this.kracenizp12);
			this.groupZPStravne.Controls.Add(this.kracenizp6);
			this.groupZPStravne.Controls.Add(this.kracenizp1);
			this.groupZPStravne.Controls.Add(this.lKapesne2);
			this.groupZPStravne.Controls.Add(this.lStravne2);
			this.groupZPStravne.Controls.Add(this.lKapesne1);
			this.groupZPStravne.Controls.Add(this.lStravne1);
			this.groupZPStravne.Controls.Add(this.kapesne);
			this.groupZPStravne.Controls.Add(this.snizeniStravne);
			this.groupZPStravne.Location = new System.Drawing.Point(376, 282);
			this.groupZPStravne.Name = "groupZPStravne";
			this.groupZPStravne.Size = new System.Drawing.Size(392, 165);
			this.groupZPStravne.TabIndex = 33;
			this.groupZPStravne.TabStop = false;
			this.groupZPStravne.Text = "Krácení stravného v zahraniční části pracovní cesty, kapesné";
			// 
			// lzp12text
			// 
			this.lzp12text.Location = new System.Drawing.Point(120, 72);
			this.lzp12text.Name = "lzp12text";
			this.lzp12text.Size = new System.Drawing.Size(248, 16);
			this.lzp12text.TabIndex = 43;
			this.lzp12text.Text = "% za každé bezplatně poskytnuté jídlo (max. 3)";
			// 
			// lzp6text
			// 
			this.lzp6text.Location = new System.Drawing.Point(120, 48);
			this.lzp6text.Name = "lzp6text";
			this.lzp6text.Size = new System.Drawing.Size(248, 16);
			this.lzp6text.TabIndex = 42;
			this.lzp6text.Text = "% za každé bezplatně poskytnuté jídlo (max. 2)";
			// 
			// lzp1text
			// 
			this.lzp1text.Location = new System.Drawing.Point(120, 24);
			this.lzp1text.Name = "lzp1text";
			this.lzp1text.Size = new System.Drawing.Size(216, 16);
			this.lzp1text.TabIndex = 41;
			this.lzp1text.Text = "% za bezplatně poskytnuté jídlo";
			// 
			// lzp03
			// 
			this.lzp03.Location = new System.Drawing.Point(221, 96);
			this.lzp03.Name = "lzp03";
			this.lzp03.Size = new System.Drawing.Size(48, 16);
			this.lzp03.TabIndex = 40;
			this.lzp03.Text = "(0 - 3)";
			// 
			// jidlozp03
			// 
			this.jidlozp03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.jidlozp03.Location = new System.Drawing.Point(184, 92);
			this.jidlozp03.Name = "jidlozp03";
			this.jidlozp03.Size = new System.Drawing.Size(32, 20);
			this.jidlozp03.TabIndex = 39;
			this.jidlozp03.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lzpJidlo
			// 
			this.lzpJidlo.Location = new System.Drawing.Point(8, 96);
			this.lzpJidlo.Name = "lzpJidlo";
			this.lzpJidlo.Size = new System.Drawing.Size(184, 16);
			this.lzpJidlo.TabIndex = 38;
			this.lzpJidlo.Text = "Počet bezplatně poskytnutých jídel:";
			// 
			// lzp12
			// 
			this.lzp12.Location = new System.Drawing.Point(8, 72);
			this.lzp12.Name = "lzp12";
			this.lzp12.Size = new System.Drawing.Size(72, 16);
			this.lzp12.TabIndex = 37;
			this.lzp12.Text = "Přes 18 hod.";
			// 
			// lzp6
			// 
			this.lzp6.Location = new System.Drawing.Point(8, 48);
			this.lzp6.Name = "lzp6";
			this.lzp6.Size = new System.Drawing.Size(72, 16);
			this.lzp6.TabIndex = 36;
			this.lzp6.Text = "12 - 18 hod.";
			// 
			// lzp1
			// 
			this.lzp1.Location = new System.Drawing.Point(8, 24);
			this.lzp1.Name = "lzp1";
			this.lzp1.Size = new System.Drawing.Size(66, 16);
			this.lzp1.TabIndex = 35;
			this.lzp1.Text = "1 - 12 hod.";
			// 
			// kracenizp12
			// 
			this.kracenizp12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.kracenizp12.Location = new System.Drawing.Point(80, 68);
			this.kracenizp12.Name = "kracenizp12";
			this.kracenizp12.Size = new System.Drawing.Size(40, 20);
			this.kracenizp12.TabIndex = 34;
			this.kracenizp12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// kracenizp6
			// 
			this.kracenizp6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.kracenizp6.Location = new System.Drawing.Point(80, 44);
			this.kracenizp6.Name = "kracenizp6";
			this.kracenizp6.Size = new System.Drawing.Size(40, 20);
			this.kracenizp6.TabIndex = 33;
			this.kracenizp6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// kracenizp1
			// 
			this.kracenizp1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.kracenizp1.Location = new System.Drawing.Point(80, 20);
			this.kracenizp1.Name = "kracenizp1";
			this.kracenizp1.Size = new System.Drawing.Size(40, 20);
			this.kracenizp1.TabIndex = 32;
			this.kracenizp1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// lKapesne2
			// 
			this.lKapesne2.Location = new System.Drawing.Point(192, 144);
			this.lKapesne2.Name = "lKapesne2";
			this.lKapesne2.Size = new System.Drawing.Size(80, 16);
			this.lKapesne2.TabIndex = 31;
			this.lKapesne2.Text = "% stravného";
			// 
			// lStravne2
			// 
			this.lStravne2.Location = new System.Drawing.Point(192, 120);
			this.lStravne2.Name = "lStravne2";
			this.lStravne2.Size = new System.Drawing.Size(160, 16);
			this.lStravne2.TabIndex = 30;
			this.lStravne2.Text = "% ze základní sazby stravného";
			// 
			// lKapesne1
			// 
			this.lKapesne1.Location = new System.Drawing.Point(8, 144);
			this.lKapesne1.Name = "lKapesne1";
			this.lKapesne1.Size = new System.Drawing.Size(144, 16);
			this.lKapesne1.TabIndex = 29;
			this.lKapesne1.Text = "Kapesné poskytnuto ve výši";
			// 
			// lStravne1
			// 
			this.lStravne1.Location = new System.Drawing.Point(8, 120);
			this.lStravne1.Name = "lStravne1";
			this.lStravne1.Size = new System.Drawing.Size(143, 16);
			this.lStravne1.TabIndex = 28;
			this.lStravne1.Text = "Stravné v zahraničí snížit o";
			// 
			// kapesne
			// 
			this.kapesne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.kapesne.Location = new System.Drawing.Point(152, 140);
			this.kapesne.Name = "kapesne";
			this.kapesne.Size = new System.Drawing.Size(40, 20);
			this.kapesne.TabIndex = 27;
			this.kapesne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// snizeniStravne
			// 
			this.snizeniStravne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.snizeniStravne.Location = new System.Drawing.Point(152, 116);
			this.snizeniStravne.Name = "snizeniStravne";
			this.snizeniStravne.Size = new System.Drawing.Size(40, 20);
			this.snizeniStravne.TabIndex = 26;
			this.snizeniStravne.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// cpzjizd
			// 
			this.cpzjizd.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cpzjizd.Location = new System.Drawing.Point(616, 192);
			this.cpzjizd.Name = "cpzjizd";
			this.cpzjizd.Size = new System.Drawing.Size(24, 20);
			this.cpzjizd.TabIndex = 32;
			this.cpzjizd.Visible = false;
			// 
			// checkZahranicni
			// 
			this.checkZahranicni.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkZahranicni.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkZahranicni.Location = new System.Drawing.Point(9, 419);
			this.checkZahranicni.Name = "checkZahranicni";
			this.checkZahranicni.Size = new System.Drawing.Size(359, 32);
			this.checkZahranicni.TabIndex = 31;
			this.checkZahranicni.Text = "Ve vyučtování záloh zahraniční pracovní cesty zobrazovat podklady pro účetnictví. " +
				"(Přepočet cizí měny na Kč dle aktuálních kurzů).";
			this.checkZahranicni.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.checkZahranicni.CheckedChanged += new System.EventHandler(this.checkZahranicni_CheckedChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.panelPK);
			this.groupBox2.Controls.Add(this.radioButton4);
			this.groupBox2.Controls.Add(this.radioButton3);
			this.groupBox2.Controls.Add(this.radioButton2);
			this.groupBox2.Controls.Add(this.radioButton1);
			this.groupBox2.Location = new System.Drawing.Point(376, 214);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(392, 64);
			this.groupBox2.TabIndex = 30;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Zaokrouhlení doplatku / přeplatku";
			// 
			// panelPK
			// 
			this.panelPK.Controls.Add(this.radioTyp1);
			this.panelPK.Controls.Add(this.radioTyp0);
			this.panelPK.Location = new System.Drawing.Point(224, 8);
			this.panelPK.Name = "panelPK";
			this.panelPK.Size = new System.Drawing.Size(112, 48);
			this.panelPK.TabIndex = 4;
			// 
			// radioTyp1
			// 
			this.radioTyp1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioTyp1.Location = new System.Drawing.Point(8, 32);
			this.radioTyp1.Name = "radioTyp1";
			this.radioTyp1.Size = new System.Drawing.Size(120, 16);
			this.radioTyp1.TabIndex = 1;
			this.radioTyp1.Text = "Na koruny";
			this.radioTyp1.CheckedChanged += new System.EventHandler(this.radioTyp1_CheckedChanged);
			// 
			// radioTyp0
			// 
			this.radioTyp0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioTyp0.Location = new System.Drawing.Point(8, 16);
			this.radioTyp0.Name = "radioTyp0";
			this.radioTyp0.Size = new System.Drawing.Size(112, 16);
			this.radioTyp0.TabIndex = 0;
			this.radioTyp0.Text = "Na padesátníky";
			this.radioTyp0.CheckedChanged += new System.EventHandler(this.radioTyp0_CheckedChanged);
			// 
			// radioButton4
			// 
			this.radioButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButton4.Location = new System.Drawing.Point(136, 40);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(72, 16);
			this.radioButton4.TabIndex = 3;
			this.radioButton4.Text = "Dolu";
			this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
			// 
			// radioButton3
			// 
			this.radioButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButton3.Location = new System.Drawing.Point(136, 24);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(80, 16);
			this.radioButton3.TabIndex = 2;
			this.radioButton3.Text = "Nahoru";
			this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButton2.Location = new System.Drawing.Point(16, 40);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(104, 16);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.Text = "Aritmeticky";
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButton1.Location = new System.Drawing.Point(16, 24);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(112, 16);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.Text = "Nezaokrouhlovat";
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// cptyp
			// 
			this.cptyp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cptyp.Location = new System.Drawing.Point(680, 192);
			this.cptyp.Name = "cptyp";
			this.cptyp.Size = new System.Drawing.Size(24, 20);
			this.cptyp.TabIndex = 23;
			this.cptyp.Visible = false;
			// 
			// cpstav
			// 
			this.cpstav.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cpstav.Location = new System.Drawing.Point(648, 192);
			this.cpstav.Name = "cpstav";
			this.cpstav.Size = new System.Drawing.Size(24, 20);
			this.cpstav.TabIndex = 22;
			this.cpstav.Visible = false;
			// 
			// comboProstredek
			// 
			this.comboProstredek.AllowDrop = true;
			this.comboProstredek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboProstredek.Location = new System.Drawing.Point(152, 191);
			this.comboProstredek.Name = "comboProstredek";
			this.comboProstredek.Size = new System.Drawing.Size(216, 21);
			this.comboProstredek.TabIndex = 21;
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(8, 32);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(56, 16);
			this.label29.TabIndex = 19;
			this.label29.Text = "Jiný účel:";
			// 
			// jinyUcel
			// 
			this.jinyUcel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.jinyUcel.Location = new System.Drawing.Point(72, 32);
			this.jinyUcel.Name = "jinyUcel";
			this.jinyUcel.Size = new System.Drawing.Size(440, 20);
			this.jinyUcel.TabIndex = 18;
			// 
			// numericVydaje
			// 
			this.numericVydaje.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.numericVydaje.DecimalPlaces = 2;
			this.numericVydaje.Location = new System.Drawing.Point(504, 192);
			this.numericVydaje.Maximum = new System.Decimal(new int[] {
																		  100000000,
																		  0,
																		  0,
																		  0});
			this.numericVydaje.Name = "numericVydaje";
			this.numericVydaje.Size = new System.Drawing.Size(96, 20);
			this.numericVydaje.TabIndex = 17;
			this.numericVydaje.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.numericVydaje.ThousandsSeparator = true;
			this.numericVydaje.Value = new System.Decimal(new int[] {
																		10000,
																		0,
																		0,
																		0});
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(380, 194);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(128, 16);
			this.label12.TabIndex = 16;
			this.label12.Text = "Předpokládané výdaje:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupAuto
			// 
			this.groupAuto.Controls.Add(this.checkSilnicniDan);
			this.groupAuto.Controls.Add(this.labelNorma);
			this.groupAuto.Controls.Add(this.labelPHM);
			this.groupAuto.Controls.Add(this.label10);
			this.groupAuto.Controls.Add(this.buttonAuta);
			this.groupAuto.Controls.Add(this.label11);
			this.groupAuto.Controls.Add(this.comboAuto);
			this.groupAuto.Location = new System.Drawing.Point(8, 214);
			this.groupAuto.Name = "groupAuto";
			this.groupAuto.Size = new System.Drawing.Size(360, 80);
			this.groupAuto.TabIndex = 14;
			this.groupAuto.TabStop = false;
			this.groupAuto.Text = "Auto";
			// 
			// checkSilnicniDan
			// 
			this.checkSilnicniDan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkSilnicniDan.Location = new System.Drawing.Point(224, 56);
			this.checkSilnicniDan.Name = "checkSilnicniDan";
			this.checkSilnicniDan.Size = new System.Drawing.Size(128, 16);
			this.checkSilnicniDan.TabIndex = 16;
			this.checkSilnicniDan.Text = "Podléhá silniční dani";
			// 
			// labelNorma
			// 
			this.labelNorma.Location = new System.Drawing.Point(128, 57);
			this.labelNorma.Name = "labelNorma";
			this.labelNorma.Size = new System.Drawing.Size(160, 16);
			this.labelNorma.TabIndex = 15;
			this.labelNorma.Text = "6,52 l/100 km";
			this.labelNorma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPHM
			// 
			this.labelPHM.Location = new System.Drawing.Point(128, 40);
			this.labelPHM.Name = "labelPHM";
			this.labelPHM.Size = new System.Drawing.Size(152, 16);
			this.labelPHM.TabIndex = 15;
			this.labelPHM.Text = "Natural BA 95";
			this.labelPHM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 42);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(96, 16);
			this.label10.TabIndex = 15;
			this.label10.Text = "Pohonná hmota:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonAuta
			// 
			this.buttonAuta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAuta.Location = new System.Drawing.Point(288, 16);
			this.buttonAuta.Name = "buttonAuta";
			this.buttonAuta.Size = new System.Drawing.Size(64, 21);
			this.buttonAuta.TabIndex = 14;
			this.buttonAuta.Text = "Auta";
			this.buttonAuta.Click += new System.EventHandler(this.buttonAuta_Click);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 57);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(128, 16);
			this.label11.TabIndex = 15;
			this.label11.Text = "Norma spotřeby dle TP:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboAuto
			// 
			this.comboAuto.AllowDrop = true;
			this.comboAuto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboAuto.Location = new System.Drawing.Point(8, 16);
			this.comboAuto.Name = "comboAuto";
			this.comboAuto.Size = new System.Drawing.Size(272, 21);
			this.comboAuto.TabIndex = 12;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 192);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(152, 16);
			this.label9.TabIndex = 13;
			this.label9.Text = "Určený dopravní prostředek:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textSpolucestujici
			// 
			this.textSpolucestujici.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textSpolucestujici.Enabled = false;
			this.textSpolucestujici.Location = new System.Drawing.Point(8, 166);
			this.textSpolucestujici.Name = "textSpolucestujici";
			this.textSpolucestujici.ReadOnly = true;
			this.textSpolucestujici.Size = new System.Drawing.Size(648, 20);
			this.textSpolucestujici.TabIndex = 5;
			// 
			// buttonSpolucestujici
			// 
			this.buttonSpolucestujici.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSpolucestujici.Location = new System.Drawing.Point(664, 165);
			this.buttonSpolucestujici.Name = "buttonSpolucestujici";
			this.buttonSpolucestujici.Size = new System.Drawing.Size(104, 21);
			this.buttonSpolucestujici.TabIndex = 4;
			this.buttonSpolucestujici.Text = "Spolucestující";
			this.buttonSpolucestujici.Click += new System.EventHandler(this.buttonSpolucestujici_Click);
			// 
			// groupPocatek
			// 
			this.groupPocatek.Controls.Add(this.txtZemeP);
			this.groupPocatek.Controls.Add(this.idZemeP);
			this.groupPocatek.Controls.Add(this.butZemePocatek);
			this.groupPocatek.Controls.Add(this.textPocatekMisto);
			this.groupPocatek.Controls.Add(this.buttonPocatek);
			this.groupPocatek.Controls.Add(this.label24);
			this.groupPocatek.Controls.Add(this.datetimeHodina);
			this.groupPocatek.Controls.Add(this.label2);
			this.groupPocatek.Controls.Add(this.label3);
			this.groupPocatek.Location = new System.Drawing.Point(8, 56);
			this.groupPocatek.Name = "groupPocatek";
			this.groupPocatek.Size = new System.Drawing.Size(250, 104);
			this.groupPocatek.TabIndex = 3;
			this.groupPocatek.TabStop = false;
			this.groupPocatek.Text = "Počátek cesty";
			// 
			// txtZemeP
			// 
			this.txtZemeP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtZemeP.Location = new System.Drawing.Point(56, 72);
			this.txtZemeP.Name = "txtZemeP";
			this.txtZemeP.ReadOnly = true;
			this.txtZemeP.Size = new System.Drawing.Size(161, 20);
			this.txtZemeP.TabIndex = 25;
			// 
			// idZemeP
			// 
			this.idZemeP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.idZemeP.Location = new System.Drawing.Point(184, 16);
			this.idZemeP.Name = "idZemeP";
			this.idZemeP.Size = new System.Drawing.Size(32, 20);
			this.idZemeP.TabIndex = 24;
			this.idZemeP.Visible = false;
			// 
			// butZemePocatek
			// 
			this.butZemePocatek.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butZemePocatek.Location = new System.Drawing.Point(216, 72);
			this.butZemePocatek.Name = "butZemePocatek";
			this.butZemePocatek.Size = new System.Drawing.Size(24, 20);
			this.butZemePocatek.TabIndex = 23;
			this.butZemePocatek.Text = "...";
			this.butZemePocatek.Click += new System.EventHandler(this.butZemePocatek_Click);
			// 
			// textPocatekMisto
			// 
			this.textPocatekMisto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textPocatekMisto.Location = new System.Drawing.Point(56, 48);
			this.textPocatekMisto.Name = "textPocatekMisto";
			this.textPocatekMisto.Size = new System.Drawing.Size(161, 20);
			this.textPocatekMisto.TabIndex = 22;
			// 
			// buttonPocatek
			// 
			this.buttonPocatek.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonPocatek.Location = new System.Drawing.Point(216, 48);
			this.buttonPocatek.Name = "buttonPocatek";
			this.buttonPocatek.Size = new System.Drawing.Size(24, 20);
			this.buttonPocatek.TabIndex = 21;
			this.buttonPocatek.Text = "...";
			this.buttonPocatek.Click += new System.EventHandler(this.buttonPocatek_Click);
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(8, 49);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(48, 16);
			this.label24.TabIndex = 11;
			this.label24.Text = "Místo:";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// datetimeHodina
			// 
			this.datetimeHodina.Checked = false;
			this.datetimeHodina.CustomFormat = "HH:mm";
			this.datetimeHodina.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.datetimeHodina.Location = new System.Drawing.Point(56, 24);
			this.datetimeHodina.Name = "datetimeHodina";
			this.datetimeHodina.ShowCheckBox = true;
			this.datetimeHodina.ShowUpDown = true;
			this.datetimeHodina.Size = new System.Drawing.Size(88, 20);
			this.datetimeHodina.TabIndex = 1;
			this.datetimeHodina.Value = ((System.DateTime)(resources.GetObject("datetimeHodina.Value")));
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 23);
			this.label2.TabIndex = 0;
			this.label2.Text = "Hodina:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 11;
			this.label3.Text = "Země:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonUcely
			// 
			this.buttonUcely.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonUcely.Location = new System.Drawing.Point(440, 8);
			this.buttonUcely.Name = "buttonUcely";
			this.buttonUcely.Size = new System.Drawing.Size(72, 21);
			this.buttonUcely.TabIndex = 2;
			this.buttonUcely.Text = "Účely";
			this.buttonUcely.Click += new System.EventHandler(this.buttonUcely_Click);
			// 
			// comboUcely
			// 
			this.comboUcely.AllowDrop = true;
			this.comboUcely.BackColor = System.Drawing.Color.White;
			this.comboUcely.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboUcely.Location = new System.Drawing.Point(72, 8);
			this.comboUcely.Name = "comboUcely";
			this.comboUcely.Size = new System.Drawing.Size(360, 21);
			this.comboUcely.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Účel cesty:";
			// 
			// groupMisto
			// 
			this.groupMisto.Controls.Add(this.txtZemeJ);
			this.groupMisto.Controls.Add(this.idZemeJ);
			this.groupMisto.Controls.Add(this.butZemeJednani);
			this.groupMisto.Controls.Add(this.buttonJednani);
			this.groupMisto.Controls.Add(this.textJednaniMisto);
			this.groupMisto.Controls.Add(this.buttonMista);
			this.groupMisto.Controls.Add(this.label4);
			this.groupMisto.Controls.Add(this.label6);
			this.groupMisto.Controls.Add(this.listMista);
			this.groupMisto.Location = new System.Drawing.Point(264, 56);
			this.groupMisto.Name = "groupMisto";
			this.groupMisto.Size = new System.Drawing.Size(250, 104);
			this.groupMisto.TabIndex = 3;
			this.groupMisto.TabStop = false;
			this.groupMisto.Text = "Místo jednání";
			// 
			// txtZemeJ
			// 
			this.txtZemeJ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtZemeJ.Location = new System.Drawing.Point(56, 72);
			this.txtZemeJ.Name = "txtZemeJ";
			this.txtZemeJ.ReadOnly = true;
			this.txtZemeJ.Size = new System.Drawing.Size(161, 20);
			this.txtZemeJ.TabIndex = 25;
			// 
			// idZemeJ
			// 
			this.idZemeJ.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.idZemeJ.Location = new System.Drawing.Point(16, 16);
			this.idZemeJ.Name = "idZemeJ";
			this.idZemeJ.Size = new System.Drawing.Size(32, 20);
			this.idZemeJ.TabIndex = 24;
			this.idZemeJ.Visible = false;
			// 
			// butZemeJednani
			// 
			this.butZemeJednani.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butZemeJednani.Location = new System.Drawing.Point(216, 72);
			this.butZemeJednani.Name = "butZemeJednani";
			this.butZemeJednani.Size = new System.Drawing.Size(24, 20);
			this.butZemeJednani.TabIndex = 23;
			this.butZemeJednani.Text = "...";
			this.butZemeJednani.Click += new System.EventHandler(this.butZemeJednani_Click);
			// 
			// buttonJednani
			// 
			this.buttonJednani.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonJednani.Location = new System.Drawing.Point(216, 48);
			this.buttonJednani.Name = "buttonJednani";
			this.buttonJednani.Size = new System.Drawing.Size(24, 20);
			this.buttonJednani.TabIndex = 22;
			this.buttonJednani.Text = "...";
			this.buttonJednani.Click += new System.EventHandler(this.buttonJednani_Click);
			// 
			// textJednaniMisto
			// 
			this.textJednaniMisto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textJednaniMisto.Location = new System.Drawing.Point(56, 48);
			this.textJednaniMisto.Name = "textJednaniMisto";
			this.textJednaniMisto.Size = new System.Drawing.Size(161, 20);
			this.textJednaniMisto.TabIndex = 17;
			// 
			// buttonMista
			// 
			this.buttonMista.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonMista.Location = new System.Drawing.Point(168, 16);
			this.buttonMista.Name = "buttonMista";
			this.buttonMista.Size = new System.Drawing.Size(72, 21);
			this.buttonMista.TabIndex = 13;
			this.buttonMista.Text = "Místa";
			this.buttonMista.Click += new System.EventHandler(this.buttonMista_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 50);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 11;
			this.label4.Text = "Místo:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 72);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 11;
			this.label6.Text = "Země:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// listMista
			// 
			this.listMista.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listMista.Location = new System.Drawing.Point(8, 48);
			this.listMista.Name = "listMista";
			this.listMista.Size = new System.Drawing.Size(232, 41);
			this.listMista.TabIndex = 16;
			// 
			// groupKonec
			// 
			this.groupKonec.Controls.Add(this.idZemeK);
			this.groupKonec.Controls.Add(this.txtZemeK);
			this.groupKonec.Controls.Add(this.butZemeKonec);
			this.groupKonec.Controls.Add(this.buttonKonec);
			this.groupKonec.Controls.Add(this.textKonecMisto);
			this.groupKonec.Controls.Add(this.datetimeDatum);
			this.groupKonec.Controls.Add(this.label5);
			this.groupKonec.Controls.Add(this.label7);
			this.groupKonec.Controls.Add(this.label8);
			this.groupKonec.Location = new System.Drawing.Point(520, 56);
			this.groupKonec.Name = "groupKonec";
			this.groupKonec.Size = new System.Drawing.Size(250, 104);
			this.groupKonec.TabIndex = 3;
			this.groupKonec.TabStop = false;
			this.groupKonec.Text = "Konec cesty";
			// 
			// idZemeK
			// 
			this.idZemeK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.idZemeK.Location = new System.Drawing.Point(176, 16);
			this.idZemeK.Name = "idZemeK";
			this.idZemeK.Size = new System.Drawing.Size(32, 20);
			this.idZemeK.TabIndex = 29;
			this.idZemeK.Visible = false;
			// 
			// txtZemeK
			// 
			this.txtZemeK.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtZemeK.Location = new System.Drawing.Point(56, 72);
			this.txtZemeK.Name = "txtZemeK";
			this.txtZemeK.ReadOnly = true;
			this.txtZemeK.Size = new System.Drawing.Size(161, 20);
			this.txtZemeK.TabIndex = 28;
			// 
			// butZemeKonec
			// 
			this.butZemeKonec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.butZemeKonec.Location = new System.Drawing.Point(216, 72);
			this.butZemeKonec.Name = "butZemeKonec";
			this.butZemeKonec.Size = new System.Drawing.Size(24, 20);
			this.butZemeKonec.TabIndex = 27;
			this.butZemeKonec.Text = "...";
			this.butZemeKonec.Click += new System.EventHandler(this.butZemeKonec_Click);
			// 
			// buttonKonec
			// 
			this.buttonKonec.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonKonec.Location = new System.Drawing.Point(216, 48);
			this.buttonKonec.Name = "buttonKonec";
			this.buttonKonec.Size = new System.Drawing.Size(24, 20);
			this.buttonKonec.TabIndex = 26;
			this.buttonKonec.Text = "...";
			this.buttonKonec.Click += new System.EventHandler(this.buttonKonec_Click);
			// 
			// textKonecMisto
			// 
			this.textKonecMisto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textKonecMisto.Location = new System.Drawing.Point(56, 48);
			this.textKonecMisto.Name = "textKonecMisto";
			this.textKonecMisto.Size = new System.Drawing.Size(161, 20);
			this.textKonecMisto.TabIndex = 25;
			// 
			// datetimeDatum
			// 
			this.datetimeDatum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeDatum.Location = new System.Drawing.Point(56, 24);
			this.datetimeDatum.Name = "datetimeDatum";
			this.datetimeDatum.ShowCheckBox = true;
			this.datetimeDatum.Size = new System.Drawing.Size(104, 20);
			this.datetimeDatum.TabIndex = 22;
			this.datetimeDatum.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 50);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 16);
			this.label5.TabIndex = 11;
			this.label5.Text = "Místo:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 23);
			this.label7.TabIndex = 0;
			this.label7.Text = "Datum:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 72);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(48, 16);
			this.label8.TabIndex = 11;
			this.label8.Text = "Země:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupSazby
			// 
			this.groupSazby.Controls.Add(this.jidlo03);
			this.groupSazby.Controls.Add(this.l03);
			this.groupSazby.Controls.Add(this.lJidlo);
			this.groupSazby.Controls.Add(this.kraceni18);
			this.groupSazby.Controls.Add(this.kraceni12);
			this.groupSazby.Controls.Add(this.kraceni5);
			this.groupSazby.Controls.Add(this.sazba18);
			this.groupSazby.Controls.Add(this.sazba12);
			this.groupSazby.Controls.Add(this.sazba5);
			this.groupSazby.Controls.Add(this.label38);
			this.groupSazby.Controls.Add(this.label37);
			this.groupSazby.Controls.Add(this.label36);
			this.groupSazby.Controls.Add(this.l12);
			this.groupSazby.Controls.Add(this.l18);
			this.groupSazby.Controls.Add(this.l5);
			this.groupSazby.Controls.Add(this.label32);
			this.groupSazby.Controls.Add(this.label31);
			this.groupSazby.Controls.Add(this.label30);
			this.groupSazby.Location = new System.Drawing.Point(8, 297);
			this.groupSazby.Name = "groupSazby";
			this.groupSazby.Size = new System.Drawing.Size(360, 120);
			this.groupSazby.TabIndex = 20;
			this.groupSazby.TabStop = false;
			this.groupSazby.Text = "Sazby v tuzemské části pracovní cesty a krácení stravného";
			// 
			// jidlo03
			// 
			this.jidlo03.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.jidlo03.Location = new System.Drawing.Point(184, 92);
			this.jidlo03.Name = "jidlo03";
			this.jidlo03.Size = new System.Drawing.Size(32, 20);
			this.jidlo03.TabIndex = 15;
			this.jidlo03.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// l03
			// 
			this.l03.Location = new System.Drawing.Point(218, 96);
			this.l03.Name = "l03";
			this.l03.Size = new System.Drawing.Size(48, 16);
			this.l03.TabIndex = 17;
			this.l03.Text = "(0 - 3)";
			// 
			// lJidlo
			// 
			this.lJidlo.Location = new System.Drawing.Point(8, 96);
			this.lJidlo.Name = "lJidlo";
			this.lJidlo.Size = new System.Drawing.Size(184, 16);
			this.lJidlo.TabIndex = 16;
			this.lJidlo.Text = "Počet bezplatně poskytnutých jídel:";
			// 
			// kraceni18
			// 
			this.kraceni18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.kraceni18.Location = new System.Drawing.Point(304, 68);
			this.kraceni18.Name = "kraceni18";
			this.kraceni18.Size = new System.Drawing.Size(32, 20);
			this.kraceni18.TabIndex = 14;
			this.kraceni18.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// kraceni12
			// 
			this.kraceni12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.kraceni12.Location = new System.Drawing.Point(304, 44);
			this.kraceni12.Name = "kraceni12";
			this.kraceni12.Size = new System.Drawing.Size(32, 20);
			this.kraceni12.TabIndex = 13;
			this.kraceni12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// kraceni5
			// 
			this.kraceni5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.kraceni5.Location = new System.Drawing.Point(304, 20);
			this.kraceni5.Name = "kraceni5";
			this.kraceni5.Size = new System.Drawing.Size(32, 20);
			this.kraceni5.TabIndex = 12;
			this.kraceni5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// sazba18
			// 
			this.sazba18.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.sazba18.Location = new System.Drawing.Point(80, 68);
			this.sazba18.Name = "sazba18";
			this.sazba18.Size = new System.Drawing.Size(40, 20);
			this.sazba18.TabIndex = 11;
			this.sazba18.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// sazba12
			// 
			this.sazba12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.sazba12.Location = new System.Drawing.Point(80, 44);
			this.sazba12.Name = "sazba12";
			this.sazba12.Size = new System.Drawing.Size(40, 20);
			this.sazba12.TabIndex = 10;
			this.sazba12.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// sazba5
			// 
			this.sazba5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.sazba5.Location = new System.Drawing.Point(80, 20);
			this.sazba5.Name = "sazba5";
			this.sazba5.Size = new System.Drawing.Size(40, 20);
			this.sazba5.TabIndex = 9;
			this.sazba5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label38
			// 
			this.label38.Location = new System.Drawing.Point(340, 72);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(16, 16);
			this.label38.TabIndex = 8;
			this.label38.Text = "%";
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(340, 48);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(16, 16);
			this.label37.TabIndex = 7;
			this.label37.Text = "%";
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(340, 24);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(16, 16);
			this.label36.TabIndex = 6;
			this.label36.Text = "%";
			// 
			// l12
			// 
			this.l12.Location = new System.Drawing.Point(120, 48);
			this.l12.Name = "l12";
			this.l12.Size = new System.Drawing.Size(208, 16);
			this.l12.TabIndex = 5;
			this.l12.Text = "Kč, kr. za bezplatně poskyt. oběd";
			// 
			// l18
			// 
			this.l18.Location = new System.Drawing.Point(120, 72);
			this.l18.Name = "l18";
			this.l18.Size = new System.Drawing.Size(216, 16);
			this.l18.TabIndex = 4;
			this.l18.Text = "Kč, kr. za bezplatně poskyt. večeři";
			// 
			// l5
			// 
			this.l5.Location = new System.Drawing.Point(120, 24);
			this.l5.Name = "l5";
			this.l5.Size = new System.Drawing.Size(200, 16);
			this.l5.TabIndex = 3;
			this.l5.Text = "Kč, kr. za bezplatně poskyt. snídani";
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(8, 72);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(88, 16);
			this.label32.TabIndex = 2;
			this.label32.Text = "Přes 18 hod.";
			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(8, 48);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(64, 16);
			this.label31.TabIndex = 1;
			this.label31.Text = "12 - 18 hod.";
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(8, 24);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(64, 16);
			this.label30.TabIndex = 0;
			this.label30.Text = "5 - 12 hod.";
			// 
			// tabZalohySum
			// 
			this.tabZalohySum.Controls.Add(this.labelError);
			this.tabZalohySum.Controls.Add(this.label47);
			this.tabZalohySum.Controls.Add(this.label46);
			this.tabZalohySum.Controls.Add(this.label45);
			this.tabZalohySum.Controls.Add(this.label44);
			this.tabZalohySum.Controls.Add(this.gridPrepocty);
			this.tabZalohySum.Location = new System.Drawing.Point(4, 22);
			this.tabZalohySum.Name = "tabZalohySum";
			this.tabZalohySum.Size = new System.Drawing.Size(773, 454);
			this.tabZalohySum.TabIndex = 7;
			this.tabZalohySum.Text = "Vyúčtování záloh";
			// 
			// labelError
			// 
			this.labelError.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.labelError.ForeColor = System.Drawing.Color.Red;
			this.labelError.Location = new System.Drawing.Point(24, 72);
			this.labelError.Name = "labelError";
			this.labelError.Size = new System.Drawing.Size(504, 16);
			this.labelError.TabIndex = 27;
			this.labelError.Text = "Zadejte kurz u měny: ";
			// 
			// label47
			// 
			this.label47.Location = new System.Drawing.Point(8, 56);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(728, 16);
			this.label47.TabIndex = 26;
			this.label47.Text = "4. V případě, že je u některé měny nárok nižší než poskytnutá záloha, zadáte část" +
				"ku v měně, kterou zaměstnanec vrátil, na řádku valutová část.";
			// 
			// label46
			// 
			this.label46.Location = new System.Drawing.Point(8, 40);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(696, 16);
			this.label46.TabIndex = 25;
			this.label46.Text = "3. V řádku kurz zadáváte kurz koruny vůči cizí měně a můžete měnit jednotku (1, 1" +
				"0, 100, 1000,...). Kurz musíte zadat u všech cizích měn !";
			// 
			// label45
			// 
			this.label45.Location = new System.Drawing.Point(8, 24);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(680, 16);
			this.label45.TabIndex = 24;
			this.label45.Text = "2. V řádku přepočítat na měnu můžete u cizích měn tam, kde to program umožňuje, z" +
				"volit měnu, na kterou se daná měna přepočítá.";
			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(8, 8);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(520, 16);
			this.label44.TabIndex = 23;
			this.label44.Text = "1. Ve vyúčtování záloh je možné upravovat údaje pouze v šedě podbarvených polích." +
				"";
			// 
			// gridPrepocty
			// 
			this.gridPrepocty.AutoSizeMinHeight = 10;
			this.gridPrepocty.AutoSizeMinWidth = 10;
			this.gridPrepocty.AutoStretchColumnsToFitWidth = false;
			this.gridPrepocty.AutoStretchRowsToFitHeight = false;
			this.gridPrepocty.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridPrepocty.CustomSort = false;
			this.gridPrepocty.GridToolTipActive = true;
			this.gridPrepocty.Location = new System.Drawing.Point(5, 88);
			this.gridPrepocty.Name = "gridPrepocty";
			this.gridPrepocty.Size = new System.Drawing.Size(765, 352);
			this.gridPrepocty.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((((SG2005.GridSpecialKeys.GridStandard | SG2005.GridSpecialKeys.ArrowDownAddRow) 
				| SG2005.GridSpecialKeys.CtrlC) 
				| SG2005.GridSpecialKeys.CtrlD) 
				| SG2005.GridSpecialKeys.CtrlR) 
				| SG2005.GridSpecialKeys.CtrlN) 
				| SG2005.GridSpecialKeys.AltArrows) 
				| SG2005.GridSpecialKeys.EnterEditMode) 
				| SG2005.GridSpecialKeys.InvertEditMode) 
				| SG2005.GridSpecialKeys.DownArrowEditMode) 
				| SG2005.GridSpecialKeys.CtrlShiftArrows)));
			this.gridPrepocty.TabIndex = 22;
			// 
			// tabPageVyuctovani
			// 
			this.tabPageVyuctovani.Controls.Add(this.grid3);
			this.tabPageVyuctovani.Controls.Add(this.grid2);
			this.tabPageVyuctovani.Controls.Add(this.buttonRadekPridat);
			this.tabPageVyuctovani.Controls.Add(this.buttonRadekOdebrat);
			this.tabPageVyuctovani.Location = new System.Drawing.Point(4, 22);
			this.tabPageVyuctovani.Name = "tabPageVyuctovani";
			this.tabPageVyuctovani.Size = new System.Drawing.Size(773, 454);
			this.tabPageVyuctovani.TabIndex = 1;
			this.tabPageVyuctovani.Text = "Vyúčtování";
			// 
			// grid3
			// 
			this.grid3.AutoSizeMinHeight = 10;
			this.grid3.AutoSizeMinWidth = 10;
			this.grid3.AutoStretchColumnsToFitWidth = false;
			this.grid3.AutoStretchRowsToFitHeight = false;
			this.grid3.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.grid3.CustomSort = false;
			this.grid3.GridToolTipActive = true;
			this.grid3.Location = new System.Drawing.Point(3, 35);
			this.grid3.Name = "grid3";
			this.grid3.Size = new System.Drawing.Size(765, 341);
			this.grid3.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((((SG2005.GridSpecialKeys.GridStandard | SG2005.GridSpecialKeys.ArrowDownAddRow) 
				| SG2005.GridSpecialKeys.CtrlC) 
				| SG2005.GridSpecialKeys.CtrlD) 
				| SG2005.GridSpecialKeys.CtrlR) 
				| SG2005.GridSpecialKeys.CtrlN) 
				| SG2005.GridSpecialKeys.AltArrows) 
				| SG2005.GridSpecialKeys.EnterEditMode) 
				| SG2005.GridSpecialKeys.InvertEditMode) 
				| SG2005.GridSpecialKeys.DownArrowEditMode) 
				| SG2005.GridSpecialKeys.CtrlShiftArrows)));
			this.grid3.TabIndex = 9;
			// 
			// grid2
			// 
			this.grid2.AutoSizeMinHeight = 10;
			this.grid2.AutoSizeMinWidth = 10;
			this.grid2.AutoStretchColumnsToFitWidth = false;
			this.grid2.AutoStretchRowsToFitHeight = false;
			this.grid2.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.grid2.CustomSort = false;
			this.grid2.GridToolTipActive = true;
			this.grid2.Location = new System.Drawing.Point(3, 376);
			this.grid2.Name = "grid2";
			this.grid2.Size = new System.Drawing.Size(765, 74);
			this.grid2.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((((SG2005.GridSpecialKeys.GridStandard | SG2005.GridSpecialKeys.ArrowDownAddRow) 
				| SG2005.GridSpecialKeys.CtrlC) 
				| SG2005.GridSpecialKeys.CtrlD) 
				| SG2005.GridSpecialKeys.CtrlR) 
				| SG2005.GridSpecialKeys.CtrlN) 
				| SG2005.GridSpecialKeys.AltArrows) 
				| SG2005.GridSpecialKeys.EnterEditMode) 
				| SG2005.GridSpecialKeys.InvertEditMode) 
				| SG2005.GridSpecialKeys.DownArrowEditMode) 
				| SG2005.GridSpecialKeys.CtrlShiftArrows)));
			this.grid2.TabIndex = 8;
			// 
			// buttonRadekPridat
			// 
			this.buttonRadekPridat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonRadekPridat.Location = new System.Drawing.Point(552, 8);
			this.buttonRadekPridat.Name = "buttonRadekPridat";
			this.buttonRadekPridat.Size = new System.Drawing.Size(104, 21);
			this.buttonRadekPridat.TabIndex = 0;
			this.buttonRadekPridat.Text = "Přidat řádek";
			this.buttonRadekPridat.Click += new System.EventHandler(this.buttonRadekPridat_Click);
			// 
			// buttonRadekOdebrat
			// 
			this.buttonRadekOdebrat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonRadekOdebrat.Location = new System.Drawing.Point(664, 8);
			this.buttonRadekOdebrat.Name = "buttonRadekOdebrat";
			this.buttonRadekOdebrat.Size = new System.Drawing.Size(104, 21);
			this.buttonRadekOdebrat.TabIndex = 0;
			this.buttonRadekOdebrat.Text = "Odebrat řádek";
			this.buttonRadekOdebrat.Click += new System.EventHandler(this.buttonRadekOdebrat_Click);
			// 
			// tabPrubeh
			// 
			this.tabPrubeh.Controls.Add(this.label41);
			this.tabPrubeh.Controls.Add(this.gridPrubeh);
			this.tabPrubeh.Controls.Add(this.gridSmeny);
			this.tabPrubeh.Controls.Add(this.buttonPrubehAdd);
			this.tabPrubeh.Controls.Add(this.buttonPrubehDel);
			this.tabPrubeh.Controls.Add(this.label42);
			this.tabPrubeh.Location = new System.Drawing.Point(4, 22);
			this.tabPrubeh.Name = "tabPrubeh";
			this.tabPrubeh.Size = new System.Drawing.Size(773, 454);
			this.tabPrubeh.TabIndex = 5;
			this.tabPrubeh.Text = "Průběh cesty";
			// 
			// label41
			// 
			this.label41.Location = new System.Drawing.Point(4, 16);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(144, 16);
			this.label41.TabIndex = 18;
			this.label41.Text = "Průběh pracovní cesty";
			// 
			// gridPrubeh
			// 
			this.gridPrubeh.AutoSizeMinHeight = 10;
			this.gridPrubeh.AutoSizeMinWidth = 10;
			this.gridPrubeh.AutoStretchColumnsToFitWidth = false;
			this.gridPrubeh.AutoStretchRowsToFitHeight = false;
			this.gridPrubeh.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridPrubeh.CustomSort = false;
			this.gridPrubeh.GridToolTipActive = true;
			this.gridPrubeh.Location = new System.Drawing.Point(4, 33);
			this.gridPrubeh.Name = "gridPrubeh";
			this.gridPrubeh.Size = new System.Drawing.Size(765, 319);
			this.gridPrubeh.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((((SG2005.GridSpecialKeys.GridStandard | SG2005.GridSpecialKeys.ArrowDownAddRow) 
				| SG2005.GridSpecialKeys.CtrlC) 
				| SG2005.GridSpecialKeys.CtrlD) 
				| SG2005.GridSpecialKeys.CtrlR) 
				| SG2005.GridSpecialKeys.CtrlN) 
				| SG2005.GridSpecialKeys.AltArrows) 
				| SG2005.GridSpecialKeys.EnterEditMode) 
				| SG2005.GridSpecialKeys.InvertEditMode) 
				| SG2005.GridSpecialKeys.DownArrowEditMode) 
				| SG2005.GridSpecialKeys.CtrlShiftArrows)));
			this.gridPrubeh.TabIndex = 17;
			// 
			// gridSmeny
			// 
			this.gridSmeny.AutoSizeMinHeight = 10;
			this.gridSmeny.AutoSizeMinWidth = 10;
			this.gridSmeny.AutoStretchColumnsToFitWidth = false;
			this.gridSmeny.AutoStretchRowsToFitHeight = false;
			this.gridSmeny.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridSmeny.CustomSort = false;
			this.gridSmeny.GridToolTipActive = true;
			this.gridSmeny.Location = new System.Drawing.Point(4, 374);
			this.gridSmeny.Name = "gridSmeny";
			this.gridSmeny.Size = new System.Drawing.Size(765, 74);
			this.gridSmeny.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((((SG2005.GridSpecialKeys.GridStandard | SG2005.GridSpecialKeys.ArrowDownAddRow) 
				| SG2005.GridSpecialKeys.CtrlC) 
				| SG2005.GridSpecialKeys.CtrlD) 
				| SG2005.GridSpecialKeys.CtrlR) 
				| SG2005.GridSpecialKeys.CtrlN) 
				| SG2005.GridSpecialKeys.AltArrows) 
				| SG2005.GridSpecialKeys.EnterEditMode) 
				| SG2005.GridSpecialKeys.InvertEditMode) 
				| SG2005.GridSpecialKeys.DownArrowEditMode) 
				| SG2005.GridSpecialKeys.CtrlShiftArrows)));
			this.gridSmeny.TabIndex = 16;
			// 
			// buttonPrubehAdd
			// 
			this.buttonPrubehAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonPrubehAdd.Location = new System.Drawing.Point(553, 6);
			this.buttonPrubehAdd.Name = "buttonPrubehAdd";
			this.buttonPrubehAdd.Size = new System.Drawing.Size(104, 21);
			this.buttonPrubehAdd.TabIndex = 14;
			this.buttonPrubehAdd.Text = "Přidat řádek";
			this.buttonPrubehAdd.Click += new System.EventHandler(this.buttonPrubehAdd_Click);
			// 
			// buttonPrubehDel
			// 
			this.buttonPrubehDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonPrubehDel.Location = new System.Drawing.Point(665, 6);
			this.buttonPrubehDel.Name = "buttonPrubehDel";
			this.buttonPrubehDel.Size = new System.Drawing.Size(104, 21);
			this.buttonPrubehDel.TabIndex = 15;
			this.buttonPrubehDel.Text = "Odebrat řádek";
			this.buttonPrubehDel.Click += new System.EventHandler(this.buttonPrubehDel_Click);
			// 
			// label42
			// 
			this.label42.Location = new System.Drawing.Point(4, 358);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(104, 16);
			this.label42.TabIndex = 19;
			this.label42.Text = "Směny v zahraničí";
			// 
			// tabZalohy
			// 
			this.tabZalohy.Controls.Add(this.buttonZalohaSet);
			this.tabZalohy.Controls.Add(this.label40);
			this.tabZalohy.Controls.Add(this.label39);
			this.tabZalohy.Controls.Add(this.gridZalohy);
			this.tabZalohy.Controls.Add(this.gridVydaje);
			this.tabZalohy.Controls.Add(this.buttonZalohaAdd);
			this.tabZalohy.Controls.Add(this.buttonZalohaDel);
			this.tabZalohy.Location = new System.Drawing.Point(4, 22);
			this.tabZalohy.Name = "tabZalohy";
			this.tabZalohy.Size = new System.Drawing.Size(773, 454);
			this.tabZalohy.TabIndex = 4;
			this.tabZalohy.Text = "Zálohy";
			// 
			// buttonZalohaSet
			// 
			this.buttonZalohaSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonZalohaSet.Location = new System.Drawing.Point(552, 6);
			this.buttonZalohaSet.Name = "buttonZalohaSet";
			this.buttonZalohaSet.Size = new System.Drawing.Size(104, 21);
			this.buttonZalohaSet.TabIndex = 16;
			this.buttonZalohaSet.Text = "Upravit řádek";
			this.buttonZalohaSet.Click += new System.EventHandler(this.buttonZalohaSet_Click);
			// 
			// label40
			// 
			this.label40.Location = new System.Drawing.Point(8, 16);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(288, 16);
			this.label40.TabIndex = 15;
			this.label40.Text = "Zálohy, platby předem, úbytky z výpisu platební karty:";
			// 
			// label39
			// 
			this.label39.Location = new System.Drawing.Point(8, 336);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(296, 16);
			this.label39.TabIndex = 14;
			this.label39.Text = "Výdaje vynaložené mimo průběh pracovní cesty:";
			// 
			// gridZalohy
			// 
			this.gridZalohy.AutoSizeMinHeight = 10;
			this.gridZalohy.AutoSizeMinWidth = 10;
			this.gridZalohy.AutoStretchColumnsToFitWidth = false;
			this.gridZalohy.AutoStretchRowsToFitHeight = false;
			this.gridZalohy.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridZalohy.CustomSort = false;
			this.gridZalohy.GridToolTipActive = true;
			this.gridZalohy.Location = new System.Drawing.Point(4, 33);
			this.gridZalohy.Name = "gridZalohy";
			this.gridZalohy.Size = new System.Drawing.Size(765, 295);
			this.gridZalohy.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((((SG2005.GridSpecialKeys.GridStandard | SG2005.GridSpecialKeys.ArrowDownAddRow) 
				| SG2005.GridSpecialKeys.CtrlC) 
				| SG2005.GridSpecialKeys.CtrlD) 
				| SG2005.GridSpecialKeys.CtrlR) 
				| SG2005.GridSpecialKeys.CtrlN) 
				| SG2005.GridSpecialKeys.AltArrows) 
				| SG2005.GridSpecialKeys.EnterEditMode) 
				| SG2005.GridSpecialKeys.InvertEditMode) 
				| SG2005.GridSpecialKeys.DownArrowEditMode) 
				| SG2005.GridSpecialKeys.CtrlShiftArrows)));
			this.gridZalohy.TabIndex = 13;
			// 
			// gridVydaje
			// 
			this.gridVydaje.AutoSizeMinHeight = 10;
			this.gridVydaje.AutoSizeMinWidth = 10;
			this.gridVydaje.AutoStretchColumnsToFitWidth = false;
			this.gridVydaje.AutoStretchRowsToFitHeight = false;
			this.gridVydaje.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridVydaje.CustomSort = false;
			this.gridVydaje.GridToolTipActive = true;
			this.gridVydaje.Location = new System.Drawing.Point(4, 352);
			this.gridVydaje.Name = "gridVydaje";
			this.gridVydaje.Size = new System.Drawing.Size(765, 96);
			this.gridVydaje.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((((SG2005.GridSpecialKeys.GridStandard | SG2005.GridSpecialKeys.ArrowDownAddRow) 
				| SG2005.GridSpecialKeys.CtrlC) 
				| SG2005.GridSpecialKeys.CtrlD) 
				| SG2005.GridSpecialKeys.CtrlR) 
				| SG2005.GridSpecialKeys.CtrlN) 
				| SG2005.GridSpecialKeys.AltArrows) 
				| SG2005.GridSpecialKeys.EnterEditMode) 
				| SG2005.GridSpecialKeys.InvertEditMode) 
				| SG2005.GridSpecialKeys.DownArrowEditMode) 
				| SG2005.GridSpecialKeys.CtrlShiftArrows)));
			this.gridVydaje.TabIndex = 12;
			// 
			// buttonZalohaAdd
			// 
			this.buttonZalohaAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonZalohaAdd.Location = new System.Drawing.Point(440, 6);
			this.buttonZalohaAdd.Name = "buttonZalohaAdd";
			this.buttonZalohaAdd.Size = new System.Drawing.Size(104, 21);
			this.buttonZalohaAdd.TabIndex = 10;
			this.buttonZalohaAdd.Text = "Přidat řádek";
			this.buttonZalohaAdd.Click += new System.EventHandler(this.buttonZalohaAdd_Click);
			// 
			// buttonZalohaDel
			// 
			this.buttonZalohaDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonZalohaDel.Location = new System.Drawing.Point(665, 6);
			this.buttonZalohaDel.Name = "buttonZalohaDel";
			this.buttonZalohaDel.Size = new System.Drawing.Size(104, 21);
			this.buttonZalohaDel.TabIndex = 11;
			this.buttonZalohaDel.Text = "Odebrat řádek";
			this.buttonZalohaDel.Click += new System.EventHandler(this.buttonZalohaDel_Click);
			// 
			// tabNaroky
			// 
			this.tabNaroky.Controls.Add(this.gridNaroky);
			this.tabNaroky.Controls.Add(this.gridCelkem);
			this.tabNaroky.Controls.Add(this.buttonNarokAdd);
			this.tabNaroky.Controls.Add(this.buttonNarokDel);
			this.tabNaroky.Location = new System.Drawing.Point(4, 22);
			this.tabNaroky.Name = "tabNaroky";
			this.tabNaroky.Size = new System.Drawing.Size(773, 454);
			this.tabNaroky.TabIndex = 6;
			this.tabNaroky.Text = "Výpočet nároků";
			// 
			// gridNaroky
			// 
			this.gridNaroky.AutoSizeMinHeight = 10;
			this.gridNaroky.AutoSizeMinWidth = 10;
			this.gridNaroky.AutoStretchColumnsToFitWidth = false;
			this.gridNaroky.AutoStretchRowsToFitHeight = false;
			this.gridNaroky.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridNaroky.CustomSort = false;
			this.gridNaroky.GridToolTipActive = true;
			this.gridNaroky.Location = new System.Drawing.Point(4, 8);
			this.gridNaroky.Name = "gridNaroky";
			this.gridNaroky.Size = new System.Drawing.Size(765, 360);
			this.gridNaroky.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((((SG2005.GridSpecialKeys.GridStandard | SG2005.GridSpecialKeys.ArrowDownAddRow) 
				| SG2005.GridSpecialKeys.CtrlC) 
				| SG2005.GridSpecialKeys.CtrlD) 
				| SG2005.GridSpecialKeys.CtrlR) 
				| SG2005.GridSpecialKeys.CtrlN) 
				| SG2005.GridSpecialKeys.AltArrows) 
				| SG2005.GridSpecialKeys.EnterEditMode) 
				| SG2005.GridSpecialKeys.InvertEditMode) 
				| SG2005.GridSpecialKeys.DownArrowEditMode) 
				| SG2005.GridSpecialKeys.CtrlShiftArrows)));
			this.gridNaroky.TabIndex = 21;
			// 
			// gridCelkem
			// 
			this.gridCelkem.AutoSizeMinHeight = 10;
			this.gridCelkem.AutoSizeMinWidth = 10;
			this.gridCelkem.AutoStretchColumnsToFitWidth = false;
			this.gridCelkem.AutoStretchRowsToFitHeight = false;
			this.gridCelkem.ContextMenuStyle = SG2005.ContextMenuStyle.None;
			this.gridCelkem.CustomSort = false;
			this.gridCelkem.GridToolTipActive = true;
			this.gridCelkem.Location = new System.Drawing.Point(4, 374);
			this.gridCelkem.Name = "gridCelkem";
			this.gridCelkem.Size = new System.Drawing.Size(765, 74);
			this.gridCelkem.SpecialKeys = ((SG2005.GridSpecialKeys)(((((((((((SG2005.GridSpecialKeys.GridStandard | SG2005.GridSpecialKeys.ArrowDownAddRow) 
				| SG2005.GridSpecialKeys.CtrlC) 
				| SG2005.GridSpecialKeys.CtrlD) 
				| SG2005.GridSpecialKeys.CtrlR) 
				| SG2005.GridSpecialKeys.CtrlN) 
				| SG2005.GridSpecialKeys.AltArrows) 
				| SG2005.GridSpecialKeys.EnterEditMode) 
				| SG2005.GridSpecialKeys.InvertEditMode) 
				| SG2005.GridSpecialKeys.DownArrowEditMode) 
				| SG2005.GridSpecialKeys.CtrlShiftArrows)));
			this.gridCelkem.TabIndex = 20;
			// 
			// buttonNarokAdd
			// 
			this.buttonNarokAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonNarokAdd.Location = new System.Drawing.Point(553, 6);
			this.buttonNarokAdd.Name = "buttonNarokAdd";
			this.buttonNarokAdd.Size = new System.Drawing.Size(104, 21);
			this.buttonNarokAdd.TabIndex = 18;
			this.buttonNarokAdd.Text = "Přidat řádek";
			this.buttonNarokAdd.Visible = false;
			this.buttonNarokAdd.Click += new System.EventHandler(this.buttonNarokAdd_Click);
			// 
			// buttonNarokDel
			// 
			this.buttonNarokDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonNarokDel.Location = new System.Drawing.Point(665, 6);
			this.buttonNarokDel.Name = "buttonNarokDel";
			this.buttonNarokDel.Size = new System.Drawing.Size(104, 21);
			this.buttonNarokDel.TabIndex = 19;
			this.buttonNarokDel.Text = "Odebrat řádek";
			this.buttonNarokDel.Visible = false;
			this.buttonNarokDel.Click += new System.EventHandler(this.buttonNarokDel_Click);
			// 
			// tabPagePoznamka
			// 
			this.tabPagePoznamka.Controls.Add(this.checkPoznamka);
			this.tabPagePoznamka.Controls.Add(this.txtPoznamka);
			this.tabPagePoznamka.Location = new System.Drawing.Point(4, 22);
			this.tabPagePoznamka.Name = "tabPagePoznamka";
			this.tabPagePoznamka.Size = new System.Drawing.Size(773, 454);
			this.tabPagePoznamka.TabIndex = 2;
			this.tabPagePoznamka.Text = "Poznámka";
			// 
			// checkPoznamka
			// 
			this.checkPoznamka.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.checkPoznamka.Location = new System.Drawing.Point(8, 0);
			this.checkPoznamka.Name = "checkPoznamka";
			this.checkPoznamka.Size = new System.Drawing.Size(536, 24);
			this.checkPoznamka.TabIndex = 1;
			this.checkPoznamka.Text = "Poznámku tisknout za vyúčtování pracovní cesty";
			// 
			// txtPoznamka
			// 
			this.txtPoznamka.Location = new System.Drawing.Point(8, 24);
			this.txtPoznamka.Multiline = true;
			this.txtPoznamka.Name = "txtPoznamka";
			this.txtPoznamka.Size = new System.Drawing.Size(760, 432);
			this.txtPoznamka.TabIndex = 0;
			// 
			// tabPagePodpisy
			// 
			this.tabPagePodpisy.Controls.Add(this.listDoklady);
			this.tabPagePodpisy.Controls.Add(this.label43);
			this.tabPagePodpisy.Controls.Add(this.dokladDel);
			this.tabPagePodpisy.Controls.Add(this.dokladAdd);
			this.tabPagePodpisy.Controls.Add(this.vpDoklad);
			this.tabPagePodpisy.Controls.Add(this.comboDoplatekVyplatil);
			this.tabPagePodpisy.Controls.Add(this.label18);
			this.tabPagePodpisy.Controls.Add(this.textDokladCislo);
			this.tabPagePodpisy.Controls.Add(this.datetimeVyplatil);
			this.tabPagePodpisy.Controls.Add(this.comboVyplatil);
			this.tabPagePodpisy.Controls.Add(this.label17);
			this.tabPagePodpisy.Controls.Add(this.comboPovolil);
			this.tabPagePodpisy.Controls.Add(this.datetimePovolil);
			this.tabPagePodpisy.Controls.Add(this.label19);
			this.tabPagePodpisy.Controls.Add(this.datetimeZpravaPodana);
			this.tabPagePodpisy.Controls.Add(this.label20);
			this.tabPagePodpisy.Controls.Add(this.comboSchvalil);
			this.tabPagePodpisy.Controls.Add(this.datetimeSchvalil);
			this.tabPagePodpisy.Controls.Add(this.label21);
			this.tabPagePodpisy.Controls.Add(this.comboVyuctoval);
			this.tabPagePodpisy.Controls.Add(this.datetimeVyuctoval);
			this.tabPagePodpisy.Controls.Add(this.label22);
			this.tabPagePodpisy.Controls.Add(this.label23);
			this.tabPagePodpisy.Controls.Add(this.datetimeUpravil);
			this.tabPagePodpisy.Controls.Add(this.comboUpravil);
			this.tabPagePodpisy.Controls.Add(this.comboDoplatekPrijal);
			this.tabPagePodpisy.Controls.Add(this.datetimeDoplatekPrijal);
			this.tabPagePodpisy.Controls.Add(this.label25);
			this.tabPagePodpisy.Controls.Add(this.label26);
			this.tabPagePodpisy.Controls.Add(this.datetimeDoplatekVyplatil);
			this.tabPagePodpisy.Controls.Add(this.comboVyuctovaniSchvalil);
			this.tabPagePodpisy.Controls.Add(this.datetimeVyuctovaniSchvalil);
			this.tabPagePodpisy.Controls.Add(this.label27);
			this.tabPagePodpisy.Controls.Add(this.label28);
			this.tabPagePodpisy.Location = new System.Drawing.Point(4, 22);
			this.tabPagePodpisy.Name = "tabPagePodpisy";
			this.tabPagePodpisy.Size = new System.Drawing.Size(773, 454);
			this.tabPagePodpisy.TabIndex = 3;
			this.tabPagePodpisy.Text = "Doklady a podpisy";
			// 
			// listDoklady
			// 
			this.listDoklady.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listDoklady.Location = new System.Drawing.Point(168, 264);
			this.listDoklady.Name = "listDoklady";
			this.listDoklady.Size = new System.Drawing.Size(184, 67);
			this.listDoklady.TabIndex = 29;
			// 
			// label43
			// 
			this.label43.Location = new System.Drawing.Point(8, 264);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(152, 16);
			this.label43.TabIndex = 28;
			this.label43.Text = "Výdajové - příjmové doklady:";
			// 
			// dokladDel
			// 
			this.dokladDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.dokladDel.Location = new System.Drawing.Point(360, 293);
			this.dokladDel.Name = "dokladDel";
			this.dokladDel.Size = new System.Drawing.Size(75, 23);
			this.dokladDel.TabIndex = 27;
			this.dokladDel.Text = "Odebrat";
			this.dokladDel.Click += new System.EventHandler(this.dokladDel_Click);
			// 
			// dokladAdd
			// 
			this.dokladAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.dokladAdd.Location = new System.Drawing.Point(360, 264);
			this.dokladAdd.Name = "dokladAdd";
			this.dokladAdd.Size = new System.Drawing.Size(75, 23);
			this.dokladAdd.TabIndex = 26;
			this.dokladAdd.Text = "Přidat";
			this.dokladAdd.Click += new System.EventHandler(this.dokladAdd_Click);
			// 
			// vpDoklad
			// 
			this.vpDoklad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.vpDoklad.Location = new System.Drawing.Point(168, 240);
			this.vpDoklad.Name = "vpDoklad";
			this.vpDoklad.Size = new System.Drawing.Size(184, 20);
			this.vpDoklad.TabIndex = 24;
			// 
			// comboDoplatekVyplatil
			// 
			this.comboDoplatekVyplatil.AllowDrop = true;
			this.comboDoplatekVyplatil.BackColor = System.Drawing.Color.White;
			this.comboDoplatekVyplatil.Location = new System.Drawing.Point(168, 176);
			this.comboDoplatekVyplatil.Name = "comboDoplatekVyplatil";
			this.comboDoplatekVyplatil.Size = new System.Drawing.Size(184, 21);
			this.comboDoplatekVyplatil.TabIndex = 1;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(472, 8);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(72, 23);
			this.label18.TabIndex = 25;
			this.label18.Text = "Doklad číslo :";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textDokladCislo
			// 
			this.textDokladCislo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textDokladCislo.Location = new System.Drawing.Point(552, 8);
			this.textDokladCislo.Name = "textDokladCislo";
			this.textDokladCislo.Size = new System.Drawing.Size(144, 20);
			this.textDokladCislo.TabIndex = 24;
			// 
			// datetimeVyplatil
			// 
			this.datetimeVyplatil.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeVyplatil.Location = new System.Drawing.Point(360, 8);
			this.datetimeVyplatil.Name = "datetimeVyplatil";
			this.datetimeVyplatil.ShowCheckBox = true;
			this.datetimeVyplatil.Size = new System.Drawing.Size(104, 20);
			this.datetimeVyplatil.TabIndex = 23;
			this.datetimeVyplatil.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
			// 
			// comboVyplatil
			// 
			this.comboVyplatil.AllowDrop = true;
			this.comboVyplatil.BackColor = System.Drawing.Color.White;
			this.comboVyplatil.Location = new System.Drawing.Point(168, 8);
			this.comboVyplatil.Name = "comboVyplatil";
			this.comboVyplatil.Size = new System.Drawing.Size(184, 21);
			this.comboVyplatil.TabIndex = 1;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(8, 8);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(112, 23);
			this.label17.TabIndex = 0;
			this.label17.Text = "Zálohu vyplatil :";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboPovolil
			// 
			this.comboPovolil.AllowDrop = true;
			this.comboPovolil.BackColor = System.Drawing.Color.White;
			this.comboPovolil.Location = new System.Drawing.Point(168, 32);
			this.comboPovolil.Name = "comboPovolil";
			this.comboPovolil.Size = new System.Drawing.Size(184, 21);
			this.comboPovolil.TabIndex = 1;
			// 
			// datetimePovolil
			// 
			this.datetimePovolil.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimePovolil.Location = new System.Drawing.Point(360, 32);
			this.datetimePovolil.Name = "datetimePovolil";
			this.datetimePovolil.ShowCheckBox = true;
			this.datetimePovolil.Size = new System.Drawing.Size(104, 20);
			this.datetimePovolil.TabIndex = 23;
			this.datetimePovolil.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 32);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(112, 23);
			this.label19.TabIndex = 0;
			this.label19.Text = "Cestu povolil(a) :";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// datetimeZpravaPodana
			// 
			this.datetimeZpravaPodana.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeZpravaPodana.Location = new System.Drawing.Point(360, 56);
			this.datetimeZpravaPodana.Name = "datetimeZpravaPodana";
			this.datetimeZpravaPodana.ShowCheckBox = true;
			this.datetimeZpravaPodana.Size = new System.Drawing.Size(104, 20);
			this.datetimeZpravaPodana.TabIndex = 23;
			this.datetimeZpravaPodana.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(8, 56);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(304, 23);
			this.label20.TabIndex = 0;
			this.label20.Text = "Zpráva o výsledku pracovní cesty podána :";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboSchvalil
			// 
			this.comboSchvalil.AllowDrop = true;
			this.comboSchvalil.BackColor = System.Drawing.Color.White;
			this.comboSchvalil.Location = new System.Drawing.Point(168, 80);
			this.comboSchvalil.Name = "comboSchvalil";
			this.comboSchvalil.Size = new System.Drawing.Size(184, 21);
			this.comboSchvalil.TabIndex = 1;
			// 
			// datetimeSchvalil
			// 
			this.datetimeSchvalil.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeSchvalil.Location = new System.Drawing.Point(360, 80);
			this.datetimeSchvalil.Name = "datetimeSchvalil";
			this.datetimeSchvalil.ShowCheckBox = true;
			this.datetimeSchvalil.Size = new System.Drawing.Size(104, 20);
			this.datetimeSchvalil.TabIndex = 23;
			this.datetimeSchvalil.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(8, 80);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(112, 23);
			this.label21.TabIndex = 0;
			this.label21.Text = "Cestu schválil(a) :";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// comboVyuctoval
			// 
			this.comboVyuctoval.AllowDrop = true;
			this.comboVyuctoval.BackColor = System.Drawing.Color.White;
			this.comboVyuctoval.Location = new System.Drawing.Point(168, 104);
			this.comboVyuctoval.Name = "comboVyuctoval";
			this.comboVyuctoval.Size = new System.Drawing.Size(184, 21);
			this.comboVyuctoval.TabIndex = 1;
			// 
			// datetimeVyuctoval
			// 
			this.datetimeVyuctoval.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeVyuctoval.Location = new System.Drawing.Point(360, 104);
			this.datetimeVyuctoval.Name = "datetimeVyuctoval";
			this.datetimeVyuctoval.ShowCheckBox = true;
			this.datetimeVyuctoval.Size = new System.Drawing.Size(104, 20);
			this.datetimeVyuctoval.TabIndex = 23;
			this.datetimeVyuctoval.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(8, 104);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(112, 23);
			this.label22.TabIndex = 0;
			this.label22.Text = "Cestu vyúčtoval(a) :";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(8, 128);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(128, 23);
			this.label23.TabIndex = 0;
			this.label23.Text = "Vyúčtování upravil(a) :";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// datetimeUpravil
			// 
			this.datetimeUpravil.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeUpravil.Location = new System.Drawing.Point(360, 128);
			this.datetimeUpravil.Name = "datetimeUpravil";
			this.datetimeUpravil.ShowCheckBox = true;
			this.datetimeUpravil.Size = new System.Drawing.Size(104, 20);
			this.datetimeUpravil.TabIndex = 23;
			this.datetimeUpravil.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
			// 
			// comboUpravil
			// 
			this.comboUpravil.AllowDrop = true;
			this.comboUpravil.BackColor = System.Drawing.Color.White;
			this.comboUpravil.Location = new System.Drawing.Point(168, 128);
			this.comboUpravil.Name = "comboUpravil";
			this.comboUpravil.Size = new System.Drawing.Size(184, 21);
			this.comboUpravil.TabIndex = 1;
			// 
			// comboDoplatekPrijal
			// 
			this.comboDoplatekPrijal.AllowDrop = true;
			this.comboDoplatekPrijal.BackColor = System.Drawing.Color.White;
			this.comboDoplatekPrijal.Location = new System.Drawing.Point(168, 152);
			this.comboDoplatekPrijal.Name = "comboDoplatekPrijal";
			this.comboDoplatekPrijal.Size = new System.Drawing.Size(184, 21);
			this.comboDoplatekPrijal.TabIndex = 1;
			// 
			// datetimeDoplatekPrijal
			// 
			this.datetimeDoplatekPrijal.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeDoplatekPrijal.Location = new System.Drawing.Point(360, 152);
			this.datetimeDoplatekPrijal.Name = "datetimeDoplatekPrijal";
			this.datetimeDoplatekPrijal.ShowCheckBox = true;
			this.datetimeDoplatekPrijal.Size = new System.Drawing.Size(104, 20);
			this.datetimeDoplatekPrijal.TabIndex = 23;
			this.datetimeDoplatekPrijal.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(8, 152);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(160, 23);
			this.label25.TabIndex = 0;
			this.label25.Text = "Doplatek - přeplatek přijal(a) :";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(8, 176);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(168, 23);
			this.label26.TabIndex = 0;
			this.label26.Text = "Doplatek - přeplatek vyplatil(a) :";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// datetimeDoplatekVyplatil
			// 
			this.datetimeDoplatekVyplatil.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeDoplatekVyplatil.Location = new System.Drawing.Point(360, 176);
			this.datetimeDoplatekVyplatil.Name = "datetimeDoplatekVyplatil";
			this.datetimeDoplatekVyplatil.ShowCheckBox = true;
			this.datetimeDoplatekVyplatil.Size = new System.Drawing.Size(104, 20);
			this.datetimeDoplatekVyplatil.TabIndex = 23;
			this.datetimeDoplatekVyplatil.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
			// 
			// comboVyuctovaniSchvalil
			// 
			this.comboVyuctovaniSchvalil.AllowDrop = true;
			this.comboVyuctovaniSchvalil.BackColor = System.Drawing.Color.White;
			this.comboVyuctovaniSchvalil.Location = new System.Drawing.Point(168, 200);
			this.comboVyuctovaniSchvalil.Name = "comboVyuctovaniSchvalil";
			this.comboVyuctovaniSchvalil.Size = new System.Drawing.Size(184, 21);
			this.comboVyuctovaniSchvalil.TabIndex = 1;
			// 
			// datetimeVyuctovaniSchvalil
			// 
			this.datetimeVyuctovaniSchvalil.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datetimeVyuctovaniSchvalil.Location = new System.Drawing.Point(360, 200);
			this.datetimeVyuctovaniSchvalil.Name = "datetimeVyuctovaniSchvalil";
			this.datetimeVyuctovaniSchvalil.ShowCheckBox = true;
			this.datetimeVyuctovaniSchvalil.Size = new System.Drawing.Size(104, 20);
			this.datetimeVyuctovaniSchvalil.TabIndex = 23;
			this.datetimeVyuctovaniSchvalil.Value = new System.DateTime(2005, 4, 11, 0, 0, 0, 0);
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(8, 200);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(168, 23);
			this.label27.TabIndex = 0;
			this.label27.Text = "Vyúčtování schválil(a) :";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(8, 240);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(168, 23);
			this.label28.TabIndex = 0;
			this.label28.Text = "Výdajový příjmový doklad č. :";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 9);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(40, 16);
			this.label15.TabIndex = 16;
			this.label15.Text = "Firma:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(8, 32);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(80, 16);
			this.label16.TabIndex = 17;
			this.label16.Text = "Zaměstnanec:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(536, 9);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(112, 16);
			this.label13.TabIndex = 20;
			this.label13.Text = "Cestovní příkaz číslo:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(536, 32);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(48, 16);
			this.label14.TabIndex = 20;
			this.label14.Text = "Datum:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textDoklad
			// 
			this.textDoklad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textDoklad.Location = new System.Drawing.Point(656, 8);
			this.textDoklad.Name = "textDoklad";
			this.textDoklad.Size = new System.Drawing.Size(128, 20);
			this.textDoklad.TabIndex = 21;
			// 
			// firma
			// 
			this.firma.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.firma.Location = new System.Drawing.Point(88, 8);
			this.firma.Name = "firma";
			this.firma.ReadOnly = true;
			this.firma.Size = new System.Drawing.Size(360, 20);
			this.firma.TabIndex = 22;
			// 
			// zamestnanec
			// 
			this.zamestnanec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.zamestnanec.Location = new System.Drawing.Point(88, 32);
			this.zamestnanec.Name = "zamestnanec";
			this.zamestnanec.ReadOnly = true;
			this.zamestnanec.Size = new System.Drawing.Size(360, 20);
			this.zamestnanec.TabIndex = 23;
			// 
			// textDatum
			// 
			this.textDatum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textDatum.Location = new System.Drawing.Point(656, 32);
			this.textDatum.Name = "textDatum";
			this.textDatum.ReadOnly = true;
			this.textDatum.Size = new System.Drawing.Size(128, 20);
			this.textDatum.TabIndex = 24;
			// 
			// timerPostLoad
			// 
			this.timerPostLoad.Tick += new System.EventHandler(this.timerPostLoad_Tick);
			// 
			// buttonInfo
			// 
			this.buttonInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonInfo.Location = new System.Drawing.Point(507, 540);
			this.buttonInfo.Name = "buttonInfo";
			this.buttonInfo.Size = new System.Drawing.Size(120, 23);
			this.buttonInfo.TabIndex = 25;
			this.buttonInfo.Text = "Info k roku 2007";
			this.buttonInfo.Visible = false;
			this.buttonInfo.Click += new System.EventHandler(this.buttonInfo_Click);
			// 
			// Prikaz
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(794, 568);
			this.Controls.Add(this.buttonInfo);
			this.Controls.Add(this.textDatum);
			this.Controls.Add(this.zamestnanec);
			this.Controls.Add(this.firma);
			this.Controls.Add(this.textDoklad);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonZavrit);
			this.Controls.Add(this.buttonStorno);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.tabPrikaz);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Prikaz";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Cestovní příkaz";
			this.Load += new System.EventHandler(this.Prikaz_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPrikaz_KeyPress);
			this.tabPrikaz.ResumeLayout(false);
			this.tabPagePrikaz.ResumeLayout(false);
			this.tabPagePrikaz.PerformLayout();
			this.groupZPStravne.ResumeLayout(false);
			this.groupZPStravne.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.panelPK.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericVydaje)).EndInit();
			this.groupAuto.ResumeLayout(false);
			this.groupPocatek.ResumeLayout(false);
			this.groupPocatek.PerformLayout();
			this.groupMisto.ResumeLayout(false);
			this.groupMisto.PerformLayout();
			this.groupKonec.ResumeLayout(false);
			this.groupKonec.PerformLayout();
			this.groupSazby.ResumeLayout(false);
			this.groupSazby.PerformLayout();
			this.tabZalohySum.ResumeLayout(false);
			this.tabPageVyuctovani.ResumeLayout(false);
			this.tabPrubeh.ResumeLayout(false);
			this.tabZalohy.ResumeLayout(false);
			this.tabNaroky.ResumeLayout(false);
			this.tabPagePoznamka.ResumeLayout(false);
			this.tabPagePoznamka.PerformLayout();
			this.tabPagePodpisy.ResumeLayout(false);
			this.tabPagePodpisy.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion
    }
}
