/*
 * Declares the modal Windows Forms dialog Prikaz: fields for its buttons, tab pages, combo boxes,
 * date pickers, text boxes and SG2005 grids, plus the grid models, editors and behaviors those
 * grids can use. The constructor stores the five caller arguments in private fields before
 * InitializeComponent runs, so that state is in place before any control is created. A caller then
 * invokes ShowForm, which blocks in ShowDialog until the form closes and then returns _status.
 * Pressing Escape closes the form through frmPrikaz_KeyPress, and Dispose releases the components
 * container.
 */
using FlatControls;
using Microsoft.SqlServer.Management.Smo;
using SG2005;
using SG2005.BehaviorModels;
using SG2005.VisualModels;
using System.Windows.Forms;
using System.Threading;

namespace SOLNOVO.CP
{
    public partial class Prikaz : Form
    {
        #region DECLARES

        /// <summary>
        /// Control fields start as null. Reading one before InitializeComponent has run in the
        /// constructor gives null, not a control.
        /// </summary>
        private FlatButton buttonOK;
        private FlatButton buttonZavrit;
        private FlatButton buttonStorno;
        private TabControl tabPrikaz;

        private TabPage tabPagePrikaz;
        private TabPage tabPageVyuctovani;
        private TabPage tabPagePoznamka;
        private TabPage tabPagePodpisy;
        private Label label1;
        private FlatComboBox comboUcely;
        private FlatButton buttonUcely;
        private Label label2;
        private DateTimeSlicker datetimeHodina;
        private Label label24;
        private Label label3;
        private GroupBox groupPocatek;
        private GroupBox groupMisto;
        private Label label4;
        private Label label6;
        private GroupBox groupKonec;
        private Label label5;
        private Label label7;
        private Label label8;
        private DateTimeSlicker datetimeDatum;
        private FlatButton buttonMista;
        private Label label9;
        private GroupBox groupAuto;
        private Label label10;
        private Label label11;
        private Label labelNorma;

        private FlatButton buttonSpolucestujici;
        private FlatTextBox textSpolucestujici;
        private FlatButton buttonAuta;
        private FlatCheckBox checkSilnicniDan;
        private Label label12;
        private Label label15;
        private Label label16;
        private Label label13;
        private Label label14;
        private FlatTextBox textDoklad;
        private FlatComboBox comboAuto;
        /// <summary>
        /// NumericUpDown exposes its Value as a decimal and keeps it between its Minimum and
        /// Maximum, so code reading this field gets a decimal, not a double.
        /// </summary>
        private NumericUpDown numericVydaje;
        private FlatButton buttonRadekPridat;
        private FlatButton buttonRadekOdebrat;
        private TextBox txtPoznamka;
        private Label label17;
        private FlatComboBox comboVyplatil;
        private DateTimeSlicker datetimeVyplatil;
        private FlatTextBox textDokladCislo;

        private Label label18;
        private FlatComboBox comboPovolil;
        private DateTimeSlicker datetimePovolil;
        private Label label19;
        private DateTimeSlicker datetimeZpravaPodana;

        private Label label20;
        private FlatComboBox comboSchvalil;
        private DateTimeSlicker datetimeSchvalil;
        private Label label21;
        private FlatComboBox comboVyuctoval;
        private DateTimeSlicker datetimeVyuctoval;
        private Label label22;
        private Label label23;
        private DateTimeSlicker datetimeUpravil;
        private FlatComboBox comboUpravil;

        private FlatComboBox comboDoplatekPrijal;
        private DateTimeSlicker datetimeDoplatekPrijal;
        private Label label25;
        private Label label26;
        private DateTimeSlicker datetimeDoplatekVyplatil;
        private FlatComboBox comboDoplatekVyplatil;

        private FlatComboBox comboVyuctovaniSchvalil;
        private DateTimeSlicker datetimeVyuctovaniSchvalil;
        private Label label27;
        private Label label28;

        private Label label29;
        private Label label30;
        private Label label31;
        private Label label32;
        private Label label36;
        private Label label37;
        private Label label38;

        private FlatTextBox kraceni18;
        private FlatTextBox kraceni12;
        private FlatTextBox sazba18;
        private FlatTextBox sazba12;
        private FlatTextBox sazba5;
        private FlatTextBox firma;
        private FlatTextBox zamestnanec;
        private FlatTextBox textDatum;
        private FlatComboBox comboProstredek;
        private FlatTextBox jinyUcel;
        private Grid grid2;
        private Grid grid3;
        private FlatCheckBox checkPoznamka;
        private FlatTextBox vpDoklad;
        private FlatTextBox cpstav;
        private FlatTextBox cptyp;
        private Label labelPHM;
        private GroupBox groupBox2;
        private FlatCheckBox checkZahranicni;
        private FlatRadioButton radioButton1;
        private FlatRadioButton radioButton2;
        private FlatRadioButton radioButton3;
        private FlatRadioButton radioButton4;
        private FlatTextBox kraceni5;
        private FlatRadioButton radioTyp0;
        private FlatRadioButton radioTyp1;
        private Panel panelPK;
        private ListBox listMista;
        private FlatTextBox cpzjizd;
        private FlatButton buttonPocatek;
        private FlatTextBox textPocatekMisto;
        private FlatTextBox textJednaniMisto;
        private FlatButton buttonJednani;
        private FlatTextBox textKonecMisto;
        private FlatButton buttonKonec;
        /// <summary>
        /// The type is fully qualified because System.Threading is also imported and declares its
        /// own Timer, so a bare Timer here would not compile. This WinForms timer raises Tick on
        /// the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer timerPostLoad;
        private TabPage tabZalohy;
        private TabPage tabPrubeh;
        private TabPage tabNaroky;
        private TabPage tabZalohySum;
        private Grid gridZalohy;
        private Grid gridVydaje;
        private FlatButton buttonZalohaAdd;
        private FlatButton buttonZalohaDel;
        private Grid gridPrubeh;
        private Grid gridSmeny;
        private FlatButton buttonPrubehAdd;
        private FlatButton buttonPrubehDel;
        private Grid gridNaroky;
        private Grid gridCelkem;
        private FlatButton buttonNarokAdd;
        private FlatButton buttonNarokDel;
        private Grid gridPrepocty;
        /// <summary>
        /// This container is the only object Dispose releases explicitly. Controls that are not
        /// registered in it are not disposed through it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private FlatTextBox snizeniStravne;
        private FlatTextBox kapesne;
        private Label lStravne1;
        private Label lKapesne1;
        private Label lStravne2;
        private Label lKapesne2;
        private GroupBox groupZPStravne;
        private FlatTextBox cprok;
        private Label l12;
        private Label l18;
        private Label l5;
        private FlatTextBox jidlo03;
        private Label l03;
        private Label lJidlo;
        private GroupBox groupSazby;
        private Label lzp12text;
        private Label lzp6text;
        private Label lzp1text;
        private Label lzp03;
        private FlatTextBox jidlozp03;
        private Label lzpJidlo;
        private Label lzp12;
        private Label lzp6;
        private Label lzp1;
        private FlatTextBox kracenizp12;
        private FlatTextBox kracenizp6;
        private FlatTextBox kracenizp1;
        #endregion DECLARES

        #region CONSTRUCTOR
        /// <summary>
        /// The five arguments become the form's starting state: prikaz, firma and the three flags
        /// are copied unchanged into _prikaz, _firma, _insert, _zcp and _vyuctovat.
        /// </summary>
        public Prikaz(int prikaz, bool insert, int firma, bool zcp, bool vyuctovat)
        {
            _prikaz = prikaz;
            _insert = insert;
            _firma = firma;
            _zcp = zcp;
            _vyuctovat = vyuctovat;
            // This call comes after the field assignments, so any handler fired while the controls
            // are being built can already read the constructor's arguments. Putting it first would
            // expose default values (0 and false) to such handlers.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false (the finalizer path), managed objects are left alone and
            // only the base class runs. The null check covers a form whose components container
            // was never created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs on both paths, so the base Form always releases its own handle and resources,
            // whichever branch was taken.
            base.Dispose(disposing);
        }
        #endregion CONSTRUCTOR

        #region PRIVATES

        /// <summary>
        /// Holds the prikaz argument unchanged. The constructor gives no default, so a caller
        /// passing 0 leaves it as 0.
        /// </summary>
        private int _prikaz;
        private bool _insert;

        private int _firma;
        /// <summary>
        /// Starts as null, and no constructor path assigns it, so it must be set before any use.
        /// </summary>
        private FormFiller _filler;
        /// <summary>
        /// Defaults to false and is what ShowForm returns. If nothing sets it before the dialog
        /// closes, the caller receives false.
        /// </summary>
        private bool _status;
        /// <summary>
        /// The initializer runs before the constructor body, which then always overwrites this
        /// value with its zcp argument. As a result, the true default never survives construction.
        /// </summary>
        private bool _zcp = true;
        private bool _vyuctovat;
        /// <summary>
        /// A new SeznamMen is created for each form instance, during field initialization and
        /// before the constructor body runs.
        /// </summary>
        private SeznamMen _seznam = new SeznamMen();
        private void frmPrikaz_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character code 27 is Escape, so pressing Escape closes the form. For a modal form,
            // ShowDialog then returns and ShowForm reports _status.
            if (e.KeyChar == 27) Close();
        }

        #region ZOBRAZENI

        /// <summary>
        /// Thirteen compile-time constants, _w0 through _w12. Because they are const, their values
        /// are inlined wherever they are used, so changing one means recompiling every place that
        /// uses it.
        /// </summary>
        const int _w0 = 40;
        const int _w1 = 90;
        const int _w2 = 54;
        const int _w3 = 60;
        const int _w4 = 50;
        const int _w5 = 60;
        const int _w6 = 60;
        const int _w7 = 60;
        const int _w8 = 40;
        const int _w9 = 50;
        const int _w10 = 60;
        const int _w11 = 60;
        const int _w12 = 60;
        /// <summary>
        /// These visual models, the three FlatHeader fields, the editor fields and the five
        /// CustomEvents fields all start as null. The constructor creates none of them.
        /// </summary>
        private SG2005.VisualModels.Common lworkModel;
        private SG2005.VisualModels.Common workModel;
        private SG2005.VisualModels.Common rworkModel;
        private SG2005.VisualModels.Common rgreyModel;
        private SG2005.VisualModels.Common weekModel;
        private SG2005.VisualModels.Common fieldModel;
        private SG2005.VisualModels.Common colModel;

        private SG2005.VisualModels.FlatHeader modelRowHeader;
        private SG2005.VisualModels.FlatHeader visualColHeader;
        private SG2005.VisualModels.FlatHeader modelHeader;
        private SG2005.DataModels.EditorComboBox editorProstredky;
        private SG2005.DataModels.EditorComboBox editorZeme;
        private SG2005.DataModels.EditorComboBox editorMeny;
        private SG2005.DataModels.EditorTextBox doubleEditor;
        private SG2005.DataModels.EditorTextBox kurzEditor;
        private SG2005.DataModels.EditorTextBox disdoubleEditor;
        private SG2005.DataModels.EditorTextBoxNumeric numEditor;
        private SG2005.DataModels.EditorTextBoxNumeric disnumEditor;
        private SG2005.DataModels.EditorTextBox percentEditor;
        private CustomEvents eventsBehavior;
        private CustomEvents zalohaBehavior;
        private CustomEvents narokyBehavior;
        private CustomEvents prubehBehavior;
        private CustomEvents zalohyBehavior;
        /// <summary>
        /// These integer fields start at 0. The constructor does not touch them.
        /// </summary>
        private int _prostredekNaroky;
        private int _rNaroky;
        private int _cNaroky;
        private int _prostredekPrubeh;
        private int _rPrubeh;
        private int _cPrubeh;
        private int _rZalohy;
        private int _cZalohy;
        private Label label39;
        private Label label40;
        #endregion ZOBRAZENI

        #region INFO

        /// <summary>
        /// This is the entry point for callers: it shows the form modally and turns the dialog into
        /// a single bool result read from _status.
        /// </summary>
        public bool ShowForm()
        {
            // Blocks the caller until the form closes. Its DialogResult return value is discarded,
            // so the caller sees only _status.
            ShowDialog();
            return _status;
        }

        #endregion INFO
        private Label labelError;
        private Label label41;
        private Label label42;
        private DataGridWrapper wrapperSmeny;
        private FlatTextBox txtZemeK;
        private FlatTextBox idZemeK;
        private FlatButton buttonZalohaSet;
        private FlatTextBox idZemeP;
        private FlatTextBox txtZemeP;
        private FlatTextBox idZemeJ;
        private FlatTextBox txtZemeJ;
        private FlatButton butZemePocatek;
        private FlatButton butZemeJednani;
        private FlatButton butZemeKonec;
        private Label label43;
        private Label label44;
        private Label label45;
        private Label label46;
        private Label label47;

        #endregion PRIVATES

        /// <summary>
        /// These fields sit after the PRIVATES region. Where a field appears inside the class does
        /// not affect its behavior.
        /// </summary>
        private ListBox listDoklady;
        private FlatButton dokladDel;
        private FlatButton dokladAdd;
        private FlatButton buttonInfo;
    }
}
