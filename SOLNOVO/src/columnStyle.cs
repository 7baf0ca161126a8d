/*
 * Describes one grid column from string settings and builds its cells on demand: CreateCell
 * switches on the type string to choose the cell class, its data model (editor), visual model and
 * behaviors. Editors and visual models are created lazily on the first cell that needs them and
 * then cached in fields, so every cell of the column shares the same instances; the behavior
 * objects are created once in the constructor and shared in the same way. The behaviors pass
 * edits, focus, clicks, new rows and deletions back to the DataGridWrapper. ComboMapping has to
 * run before "combo" cells are created, and AddNewBehavior and WordWrap only affect cells created
 * after they are set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using SG2005;
using SG2005.Cells;
using SG2005.Cells.Real;
using SG2005.VisualModels;
using VisualModels = SG2005.VisualModels;
using SG2005.DataModels;
using SG2005.BehaviorModels;
using SL2005.ComponentModel;
using SL2005.ComponentModel.Validator;
using SL2005.ComponentModel.Converter;
using SL2005.Drawing;
using SL2005.Windows.Forms;

namespace SOLNOVO
{
/// <summary>
/// Sloupec ve formuláři s možností přidat tvar buňky
/// </summary>
public class ColumnStyle
{    
    /// <summary>
    /// Passed to every behavior and click handler; all saving, inserting and deleting goes through
    /// it.
    /// </summary>
    private DataGridWrapper _wrapper;

    // parametry buňky
    private string source;
    private string header;
    private string type;
    private int width;
    private string align;
    private string format;
    private string minimum;
    private string maximum;
    /// <summary>
    /// Only the exact string "no" makes cells read-only and greys their text in VisualStyle; any
    /// other value leaves them editable.
    /// </summary>
    private string edit;

    // styly
    private VisualModels.Common visualModel = null;
    /// <summary>
    /// Built by the first "link" cell and reused for the rest of the column.
    /// </summary>
    private VisualModels.Common visualLink = null;

    // chování
    private BehaviorNew behaviorNew;
    /// <summary>
    /// Holds no state, so one instance serves every date cell of the column.
    /// </summary>
    private BehaviorDate behaviorDate = new BehaviorDate();
    /// <summary>
    /// Shared by all cells of the column, so its changed flag is column-wide rather than per cell.
    /// </summary>
    private BehaviorSave behaviorSave;
    private BehaviorSaveCheck behaviorSaveCheck;
    private BehaviorDelete behaviorDelete;

    // modelling
    private bool addNew = false;
    /// <summary>
    /// Used by both the "double" and "currency" branches; whichever branch runs first builds it
    /// with its own type and converter.
    /// </summary>
    private EditorTextBox doubleEditor = null;
    private EditorTextBox percentEditor = null;
    private EditorTextBoxNumeric numberEditor = null;
    private EditorTime timeEditor = null;
    private VisualModels.CheckBox visualCheck = null;
    private bool wordWrap = false;

    // comboBox
    private EditorComboBox comboDescription;

    /// <summary>
    /// Specifikace sloupce
    /// </summary>
    /// <param name="wrapper">DataGridWrapper pro kterou se sloupec vytvoří</param>
    /// <param name="source">Jméno pole z dataSet</param>
    /// <param name="header">Hlavička sloupce</param>
    /// <param name="type">Typ ve sloupci</param>
    /// <param name="width">Šířka</param>
    /// <param name="align">Zarovnání</param>
    /// <param name="format">Formát čísla pro double</param>
    /// <param name="minimum">Minimální hodnota</param>
    /// <param name="maximum">Maximální hodnota</param>
    /// <param name="edit">Zda je sloupec editovatelný</param>
	public ColumnStyle(DataGridWrapper wrapper, string source, string header, string type, string width, string align, string format, string minimum, string maximum, string edit)
	{
        this.source = source;
        this.header = header;
        this.type = type;
        // A null width becomes 0, while non-numeric text makes Convert.ToInt32 throw a
        // FormatException.
        this.width = Convert.ToInt32(width);
        this.align = align;
        this.format = format;
        this.minimum = minimum;
        this.maximum = maximum;
        this.edit = edit;
        _wrapper = wrapper;
        // Each behavior is created once here and attached to every cell this column creates.
        behaviorNew = new BehaviorNew(_wrapper);
        behaviorSave = new BehaviorSave(_wrapper);
        behaviorSaveCheck = new BehaviorSaveCheck(_wrapper);
        behaviorDelete = new BehaviorDelete(_wrapper);
    }  

    /// <summary>
    /// Vytvoří mapping pro automatický combobox
    /// </summary>
    /// <param name="dataID">Pole s id</param>
    /// <param name="dataName">Pole s přeloženým textem</param>
    public void ComboMapping(int[] dataID, string[] dataName)
    {
        comboDescription = new EditorComboBox(typeof(int), dataID, true);

        // Pairs the display names with the ids so the combo shows the name that sits at the same
        // index as the stored id.
        ValueMapping vm = new ValueMapping();
        vm.DisplayStringList = dataName;
        vm.ValueList = dataID;
        vm.BindValidator(comboDescription);

        comboDescription.EditableMode = EditableMode.Default;
    }
/// <summary>
/// vkládání nového řádku
/// </summary>
    public bool AddNewBehavior
    {
        // Read in CreateCell, so only cells created after this is set get BehaviorNew.
        set { addNew = value; }
    }

/// <summary>
/// zalamování textu v buňce
/// </summary>
    public bool WordWrap
    {
        // Read when cells are created; the cached link visual model takes it only once, when the
        // first link cell is built.
        set { wordWrap = value; }
    }


/// <summary>
/// Jméno sloupce
/// </summary>
    public string DisplayName
    {
        get { return this.header; }
    }

/// <summary>
/// Typ sloupce
/// </summary>
    public string Type
    {
        get { return this.type; }
    }

/// <summary>
/// Jméno pole v datasource
/// </summary>
    public string ColumnName
    {
        get { return this.source; }
    }

/// <summary>
/// Šířka sloupce
/// </summary>
    public int Width
    {
        get { return this.width; }
    }

/// <summary>
/// Vytvoří buňku
/// </summary>
/// <param name="columnValue">Text v buňce</param>
/// <param name="addStyle">Záhlaví řádku označí poslední řádek hvězdičkou</param>
/// <returns></returns>
    public SG2005.Cells.ICell CreateCell(string columnValue, bool addStyle)
    {
        ICell c = null;
        switch (this.type)
        {
            case "rowheader":
                // RowHeaderStyle shows "*" in the last row, marking the row used for entering new
                // data.
                if (addStyle) c = new RowHeaderStyle(); else c = new RowHeader();
                // Row headers keep their model in the same visualModel field that VisualStyle
                // fills, tinted pink instead of white.
                if (visualModel == null)
                {
                    visualModel = (VisualModels.Common)VisualModels.FlatHeader.RowHeader.Clone(false);
                    visualModel.BackColor = Color.FromArgb(248, 231, 231);
                }
                c.VisualModel = visualModel;
                // The value is kept in Tag rather than as cell content, so the header does not
                // display it.
                c.Tag = columnValue;
                break;
            case "date":
                // An empty string gives a null value; otherwise the text is parsed with the
                // current culture.
                if (columnValue == string.Empty)
                    c = new Cell(null, typeof(DateTime));
                else
                    c = new Cell(DateTime.Parse(columnValue), typeof(DateTime));
                c.VisualModel = VisualStyle;
                if (this.edit == "no") c.DataModel.EnableEdit = false;
                c.Behaviors.Add(this.behaviorDate);
                c.Behaviors.Add(this.behaviorSave);
                break;
            case "double":
                if (columnValue == string.Empty)
                    c = new Cell(null);
                else
                    c = new Cell(Double.Parse(columnValue, new System.Globalization.CultureInfo("en-US")));
                if (this.doubleEditor == null)
                {
                    NumberTypeConverter t = new NumberTypeConverter(typeof(double));
                    // The column's format string controls how the double is shown and edited.
                    t.Format = this.format;
                    this.doubleEditor = new EditorTextBox(typeof(double));
                    this.doubleEditor.TypeConverter = t;
                    this.doubleEditor.EnableEdit = true;
                    this.doubleEditor.AllowNull = true;
                    this.doubleEditor.EditableMode = EditableMode.Default;
                }
                c.DataModel = this.doubleEditor;
                // EnableEdit is set on the shared editor after it is assigned, so read-only
                // applies to every cell using it.
                if (this.edit == "no") c.DataModel.EnableEdit = false;
                c.VisualModel = VisualStyle;
                c.Behaviors.Add(behaviorSave);
                break;
            case "percent":
                if (columnValue == string.Empty)
                    c = new Cell(null);
                else
                    c = new Cell(Double.Parse(columnValue, new System.Globalization.CultureInfo("en-US")));
                if (this.percentEditor == null)
                {
                    this.percentEditor = new EditorTextBox(typeof(double));
                    this.percentEditor.TypeConverter = new PercentTypeConverter(typeof(double));
                    this.percentEditor.EnableEdit = true;
                    this.percentEditor.AllowNull = true;
                    this.percentEditor.EditableMode = EditableMode.Default;
                }
                c.DataModel = this.percentEditor;
                if (this.edit == "no") c.DataModel.EnableEdit = false;
                c.VisualModel = VisualStyle;
                c.Behaviors.Add(behaviorSave);
                break;
            case "currency":
                if (columnValue == string.Empty)
                    c = new Cell(null);
                else
                    c = new Cell(Decimal.Parse(columnValue, new System.Globalization.CultureInfo("en-US")));
                if (this.doubleEditor == null)
                {
                    this.doubleEditor = new EditorTextBox(typeof(decimal));
                    this.doubleEditor.EnableEdit = true;
                    this.doubleEditor.TypeConverter = new CurrencyTypeConverter(typeof(decimal));
                    this.doubleEditor.AllowNull = true;
                    this.doubleEditor.EditableMode = EditableMode.Default;
                }
                c.DataModel = this.doubleEditor;
                if (this.edit == "no") c.DataModel.EnableEdit = false;
                c.VisualModel = VisualStyle;
                c.Behaviors.Add(behaviorSave);
                break;
            case "delete":
                c = new Link(null);
                c.VisualModel = VisualStyle;
                // The delete icon comes from an embedded resource and is set on the shared
                // VisualStyle model, so it applies to the whole column.
                System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
                ((VisualModels.Common)c.VisualModel).Image = Image.FromStream(asm.GetManifestResourceStream("SOLNOVO.Resources.odstranit.gif"));
                ((VisualModels.Common)c.VisualModel).ImageAlignment = SL2005.Drawing.ContentAlignment.MiddleCenter;
                c.Behaviors.Add(SG2005.BehaviorModels.Cursor.Default);
                // Clicking runs BehaviorDelete, which asks for confirmation and removes the row
                // through the wrapper.
                c.Behaviors.Add(behaviorDelete);
                break;
            case "number":
                if (this.numberEditor == null)
                {
                    this.numberEditor = new EditorTextBoxNumeric(typeof(int));
                    this.numberEditor.NumericCharStyle = NumericCharStyle.None;
                    // Empty limits default to the range 0 to 100; for example minimum "" and
                    // maximum "50" give 0 to 50.
                    this.numberEditor.MinimumValue = (this.minimum == string.Empty ? 0 : Convert.ToInt32(this.minimum));
                    this.numberEditor.MaximumValue = (this.maximum == string.Empty ? 100 : Convert.ToInt32(this.maximum));
                    this.numberEditor.AllowNull = true;
                    this.numberEditor.EditableMode = EditableMode.Default;
                }
                // A non-empty value is handed to the cell as text, with the numeric editor as its
                // data model.
                if (columnValue == string.Empty)
                    c = new Cell(null, numberEditor);
                else
                    c = new Cell(columnValue, numberEditor);
                c.VisualModel = VisualStyle;
                if (this.edit.Equals("no")) c.DataModel.EnableEdit = false;
                c.Behaviors.Add(behaviorSave);
                break;
            case "time":
                if (columnValue == string.Empty)
                    c = new Cell(null);
                else
                    c = new Cell(DateTime.Parse(columnValue));
                if (this.timeEditor == null)
                {
                    this.timeEditor = new EditorTime();
                    this.timeEditor.EditableMode = EditableMode.Default;
                }
                c.DataModel = this.timeEditor;
                if (this.edit == "no") c.DataModel.EnableEdit = false;
                c.VisualModel = VisualStyle;
                c.Behaviors.Add(behaviorSave);
                break;
            case "checkbox":
                // "0" or an empty string gives an unchecked box; any other text, such as "1",
                // gives a checked one.
                if (columnValue.Equals("0") || columnValue == string.Empty)
                    c = new SG2005.Cells.Real.CheckBox(false);
                else
                    c = new SG2005.Cells.Real.CheckBox(true);
                c.VisualModel = VisualCheck;
                if (this.edit == "no") c.DataModel.EnableEdit = false;
                // Checkboxes save on every toggle through BehaviorSaveCheck, since they have no
                // edit session to end.
                c.Behaviors.Add(behaviorSaveCheck);
                break;
            case "combo":
                if (columnValue == string.Empty)
                    c = new Cell(0);
                else
                    c = new Cell(Convert.ToInt32(columnValue));
                c.DataModel = this.comboDescription;
                ((IValidator)c.DataModel).AllowStringConversion = false;
                c.VisualModel = VisualStyle;
                c.VisualModel.WordWrap = this.wordWrap;
                if (this.edit == "no") c.DataModel.EnableEdit = false;
                c.Behaviors.Add(behaviorSave);
                break;
            case "link":
                // Clicking the link calls Link_Click, which forwards the position to the wrapper.
                c = new Link(columnValue, new PositionEventHandler(Link_Click));
                if (Equals(visualLink, null))
                {
                    visualLink = new VisualModels.Common();
                    visualLink.Font = new Font("Garbage", 8f, FontStyle.Underline);
                    visualLink.ForeColor = Color.FromArgb(0, 0, 255);
                    // wordWrap is copied only here, when the shared link model is first built.
                    visualLink.WordWrap = this.wordWrap;
                }
                c.VisualModel = visualLink;
                break;
            case "button":
                // Buttons get no visual model or save behavior; a click goes to the wrapper
                // through Button_Click.
                c = new SG2005.Cells.Real.Button(columnValue, new PositionEventHandler(Button_Click));
                break;
            default:
                // Any type string not listed above, including an empty one, produces a plain
                // editable text cell.
                c = new Cell(columnValue, typeof(string));
                c.VisualModel = VisualStyle;
                c.VisualModel.WordWrap = this.wordWrap;
                if (this.edit == "no") c.DataModel.EnableEdit = false;
                c.Behaviors.Add(behaviorSave);
                break;
        }
        // BehaviorNew is added on top of the type's own behaviors, for every cell type.
        if (addNew) c.Behaviors.Add(behaviorNew);
         return c;
    }

    /// <summary>
    /// Událost pro tlačítko v buňce
    /// </summary>
    private void Button_Click(object sender, PositionEventArgs e)
    {
        // Passes the clicked position on so the wrapper can tell which row and column was pressed.
        _wrapper.ButtonClick(e);         
    }

    /// <summary>
    /// Událost pro link v buňce
    /// </summary>
    private void Link_Click(object sender, PositionEventArgs e)
    {
        // Passes the clicked position on so the wrapper can tell which row and column was pressed.
        _wrapper.LinkClick(e);
    }

/// <summary>
/// Vrací vizuální styl
/// </summary>
    private IVisualModel VisualStyle
    {
        get
        {
            // Built once per column: grey text when edit is "no", black otherwise, on a white
            // background.
            if (Equals(this.visualModel, null))
            {
                this.visualModel = new VisualModels.Common();
                if (this.edit == "no") 
                    this.visualModel.ForeColor = Color.FromArgb(130, 130, 130);
                else
                    this.visualModel.ForeColor = Color.FromArgb(0, 0, 0);
                this.visualModel.BackColor = Color.FromArgb(255, 255, 255);
                // "right" and "center" are recognised; any other value, including empty, aligns
                // left.
                switch (align)
                {
                    case "right":
                        this.visualModel.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleRight;
                        break;
                    case "center":
                        this.visualModel.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleCenter;
                        break;
                    default:
                        this.visualModel.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleLeft;
                        break;
                }
            }
            return this.visualModel;
        }
    }

    private VisualModels.CheckBox VisualCheck
    {
        get
        {
            // One checkbox model per column, centred on a white background.
            if (Equals(visualCheck, null))
            {
                visualCheck = new VisualModels.CheckBox(false);
                visualCheck.BackColor = Color.FromArgb(255, 255, 255);
                visualCheck.TextAlignment = SL2005.Drawing.ContentAlignment.MiddleCenter;
            }
            return visualCheck;
        }
    }

    #region Row header
    private class RowHeaderStyle : RowHeader
    {
        public override string DisplayText
        {
	        get {
                // The last row has index RowsCount - 1; with 5 rows, only row 4 shows "*".
                if (Row == Grid.RowsCount - 1) return "*";
                return "";
            }
        }
    }
    #endregion
    #region Chování
    private class BehaviorDate : BehaviorModelGroup
    {
        public override void OnEditStarting(PositionCancelEventArgs e)
        {
            base.OnEditStarting(e);
            // When editing starts on an empty date cell, it is filled with today's date first, so
            // the editor opens on today.
            if (e.Cell.GetValue(e.Position) == null)
                e.Cell.SetValue(e.Position, DateTime.Today);
        }
    }

    private class BehaviorDelete : BehaviorModelGroup
    {
        private DataGridWrapper _wrapper;
        public BehaviorDelete(DataGridWrapper wrapper)
        {
            _wrapper = wrapper;
        }
        public override void OnClick(PositionEventArgs e)
        {
            base.OnClick(e);
            // While inserting is enabled the last row is the new-entry row, so clicking delete
            // there does nothing.
            if (_wrapper.InsertEnabled)
                if (e.Position.Row == e.Grid.RowsCount - 1) return;
            if (MessageBox.Show(e.Grid, "Opravdu chcete smazat vybraný řádek?", "Smazat řádek?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The grid row is removed only when the wrapper reports that the delete succeeded,
                // so the grid and the data stay in step.
                if (_wrapper.DeleteRow(e.Position.Row))
                    e.Grid.Rows.Remove(e.Position.Row);
            }
        }
    }

    private class BehaviorNew : BehaviorModelGroup
    {
        private DataGridWrapper _wrapper;
        public BehaviorNew(DataGridWrapper wrapper)
        {
            _wrapper = wrapper;
        }
        public override void OnValueChanged(PositionEventArgs e)
        {
            base.OnValueChanged(e);
            // Entering a value in the last row appends a fresh row below it; with 3 rows, editing
            // row 2 inserts row 3 and calls NewRow(3).
            if (e.Cell.GetValue(e.Position) != null)
            {
                if (e.Position.Row == e.Grid.RowsCount - 1) 
                {
                    e.Grid.Rows.Insert(e.Position.Row + 1);
                    _wrapper.NewRow(e.Position.Row + 1);
                }
            }
        }
    }

    private class BehaviorSave : BehaviorModelGroup
    {
        private DataGridWrapper _wrapper;
        /// <summary>
        /// Set by any value change and cleared on save, so a row is saved only when something
        /// actually changed.
        /// </summary>
        private bool _changed;

        public BehaviorSave(DataGridWrapper wrapper)
        {
            _wrapper = wrapper;
            _changed = false;
        }
        public override void OnValueChanged(PositionEventArgs e)
        {
            base.OnValueChanged(e);
            _changed = true;
        }
        public override void OnEditEnded(PositionCancelEventArgs e)
        {
            // Edits that end without a value change do not trigger SaveRow.
            if (_changed)
            {
                _wrapper.SaveRow(e.Position.Row);
                _changed = false;
            }
        }
        public override void OnFocusEntering(PositionCancelEventArgs e)
        {
            // The wrapper's current row is set before FocusEntering is called, so the wrapper
            // works with the row that is receiving focus.
            _wrapper.Row = e.Position.Row;   
            _wrapper.FocusEntering();
        }
    }

    private class BehaviorSaveCheck : BehaviorModelGroup
    {        
        private DataGridWrapper _wrapper;

        public BehaviorSaveCheck(DataGridWrapper wrapper)
        {
            _wrapper = wrapper;
        }
        public override void OnValueChanged(PositionEventArgs e)
        {
            base.OnValueChanged(e);
            // Saves straight away on every value change, without waiting for an edit to end.
            _wrapper.SaveRow(e.Position.Row);
        }
    }
    #endregion
}
}
