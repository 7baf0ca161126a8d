/*
 * Handles the travel-order form's buttons, its load and a deferred step after loading. Prikaz_Load
 * builds the cell models and editors and fills combo lists from SQL result sets. It then binds the
 * form through _filler and loads grids according to the state text in cpstav: "1" shows only the
 * order, "2" also fills the settlement grids. buttonStorno_Click moves between those two states:
 * going forward it saves and runs a settlement step, going back it calls cp_storno, and either way
 * ApplyRules runs afterwards. buttonOK_Click and buttonZavrit_Click set _status before closing,
 * and timerPostLoad starts the settlement once loading has finished when _vyuctovat is set.
 */
namespace SOLNOVO.CP {
  using System;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Xml.XPath;
  using FlatControls;
  using SG2005;
  using SG2005.BehaviorModels;
  using SG2005.Cells;
  using SG2005.Cells.Real;
  using SG2005.DataModels;
  using SG2005.VisualModels;
  using SL2005;
  using SL2005.ComponentModel.Converter;
  using SL2005.ComponentModel.Validator;
  using SL2005.Windows.Forms;
  using ContentAlignment = SL2005.Drawing.ContentAlignment;
  using ColumnHeader = SG2005.Cells.Real.ColumnHeader;
  using ColumnHeaderBehavior = SG2005.BehaviorModels.ColumnHeader;

  public partial class Prikaz : Form {

    private void buttonZavrit_Click(object sender, EventArgs e) {
      // _status is set false here, as in Prikaz_Load, so only buttonOK_Click ends the form with it
      // true.
      _status = false;
      Close();
    }

    private void buttonOK_Click(object sender, EventArgs e) {
      // If ChecksForOk fails, the form stays open and nothing is written; both filler groups are
      // saved before any procedure is called with _prikaz.
      if (!ChecksForOk()) return;
      _filler.Update("prikaz");
      _filler.Update("prikazstravne");
      _status = true;

      // The scalar from cp_checkother is compared as text; only "0" leads to the question, and any
      // other value goes straight to Close.
      if (Execution.Sql.ExecToValue("cp_checkother", _prikaz).ToString().Equals("0")) {
        // Asks whether travel orders for the co-travellers should be created. Only Yes runs
        // cp_createother, while No still closes with _status already true.
        if (MessageBox.Show(
          "Mají se vytvořit cestovní příkazy pro spolucestující ?",
          "Cestovní příkazy pro spolucestující.",
          MessageBoxButtons.YesNo) == DialogResult.Yes
          ) {
          Execution.Sql.Execute("cp_createother", _prikaz);
        }
      }

      Close();
    }

    private void buttonStorno_Click(object sender, EventArgs e) {
      // comefrom records whether the settlement step completed; only then are the grids reloaded
      // and the state advanced.
      bool comefrom = false;

      // In state "1" the button saves the order and runs a settlement step that moves it to "2".
      // In any other state it calls cp_storno and returns the order to "1".
      if (cpstav.Text.Equals("1")) {

        if (!ChecksForOk()) return;
        _filler.Update("prikaz");
        _filler.Update("prikazstravne");

        // cpzjizd picks the route. "1" and "2" run a stored procedure and always count as done;
        // any other value opens an interactive form whose ShowForm result decides.
        switch (cpzjizd.Text) {
          case "1":
            Execution.Sql.Execute("cp_vyuctovanijizdy", _prikaz);
            comefrom = true;
            break;
          case "2":
            // cptyp "1" selects the cp_ procedure and any other type the cpz_ one, the same split
            // LoadGrids uses for its layouts.
            if (cptyp.Text.Equals("1")) {
              Execution.Sql.Execute("cp_vyuctovani", _prikaz);
            } else {
              Execution.Sql.Execute("cpz_vyuctovani", _prikaz);
            }
            comefrom = true;
            break;
          default:
            if (cptyp.Text.Equals("1")) {
              // Inside this branch cptyp is "1", so the form is always created with type 1.
              PrubehCesty pu = new PrubehCesty(_prikaz, Convert.ToInt32(cptyp.Text));
              comefrom = pu.ShowForm();
            } else {
              // Here cptyp is anything but "1"; Convert.ToInt32 throws a FormatException if that
              // text is not a number.
              PrubehZC pz = new PrubehZC(_prikaz, Convert.ToInt32(cptyp.Text));
              comefrom = pz.ShowForm();
            }
            break;
        }

        if (comefrom) {
          // Grids are reloaded before cpstav becomes "2" and ApplyRules runs, then tab index 1 is
          // selected.
          LoadGrids();
          cpstav.Text = "2";
          ApplyRules();
          tabPrikaz.SelectedIndex = 1;
        }

      } else {
        // cp_storno gets 0 as its second argument. The state is then reset to "1" locally, and the
        // grids are not reloaded.
        Execution.Sql.Execute("cp_storno", _prikaz, 0);
        cpstav.Text = "1";
        ApplyRules();
      }
    }

    private void Prikaz_Load(object sender, System.EventArgs e) {
      _status = false;
      //model sloupcu
      visualColHeader = (FlatHeader)FlatHeader.ColumnHeader.Clone(false);
      // Each header model is a clone of a FlatHeader template restyled here; all share the same
      // pale background colour.
      visualColHeader.BackColor = Color.FromArgb(248, 231, 231);
      visualColHeader.Font = new Font("Arial", 8.0F);
      visualColHeader.TextAlignment = ContentAlignment.MiddleCenter;
      visualColHeader.WordWrap = true;

      // header radku
      modelHeader = (FlatHeader)FlatHeader.RowHeader.Clone(false);
      modelHeader.BackColor = Color.FromArgb(248, 231, 231);
      modelHeader.TextAlignment = ContentAlignment.MiddleLeft;
      modelRowHeader = (FlatHeader)FlatHeader.RowHeader.Clone(false);
      modelRowHeader.BackColor = Color.FromArgb(248, 231, 231);

      // The cell models differ only in colour, alignment, word wrap and font. lworkModel and
      // rworkModel are left- and right-aligned variants of workModel, and rgreyModel is a grey,
      // right-aligned, non-wrapping one.
      workModel = new Common(false);
      workModel.BackColor = Color.FromArgb(255, 255, 255);
      workModel.TextAlignment = ContentAlignment.MiddleCenter;
      workModel.WordWrap = true;
      workModel.Font = new Font("Arial", 8.0F);

      lworkModel = new Common(false);
      lworkModel.BackColor = Color.FromArgb(255, 255, 255);
      lworkModel.TextAlignment = ContentAlignment.MiddleLeft;
      lworkModel.WordWrap = true;
      lworkModel.Font = new Font("Arial", 8.0F);

      rworkModel = new Common(false);
      rworkModel.BackColor = Color.FromArgb(255, 255, 255);
      rworkModel.TextAlignment = ContentAlignment.MiddleRight;
      rworkModel.WordWrap = true;
      rworkModel.Font = new Font("Arial", 8.0F);

      rgreyModel = new Common(false);
      rgreyModel.BackColor = Color.FromArgb(231, 231, 231);
      rgreyModel.TextAlignment = ContentAlignment.MiddleRight;
      rgreyModel.WordWrap = false;
      rgreyModel.Font = new Font("Arial", 8.0F);

      weekModel = new Common(false);
      weekModel.BackColor = Color.FromArgb(255, 240, 240);
      weekModel.TextAlignment = ContentAlignment.MiddleCenter;
      weekModel.WordWrap = true;

      fieldModel = new Common(false);
      fieldModel.BackColor = Color.FromArgb(255, 255, 255);
      fieldModel.TextAlignment = ContentAlignment.MiddleLeft;
      fieldModel.WordWrap = true;

      colModel = new Common(false);
      colModel.BackColor = Color.FromArgb(248, 231, 231);
      colModel.TextAlignment = ContentAlignment.MiddleLeft;
      colModel.WordWrap = true;

      // The format strings give conv two decimals and convk three.
      NumberTypeConverter conv = new NumberTypeConverter(typeof(double));
      conv.Format = "# ### ##0.00";

      NumberTypeConverter convk = new NumberTypeConverter(typeof(double));
      convk.Format = "# ### ##0.000";

      doubleEditor = new EditorTextBox(typeof(double));
      doubleEditor.EnableEdit = true;
      doubleEditor.TypeConverter = conv;
      doubleEditor.AllowNull = true;
      doubleEditor.EditableMode = EditableMode.Always;

      kurzEditor = new EditorTextBox(typeof(double));
      kurzEditor.EnableEdit = true;
      kurzEditor.TypeConverter = convk;
      kurzEditor.AllowNull = true;
      kurzEditor.EditableMode = EditableMode.Always;

      // disdoubleEditor reuses conv with EnableEdit false, so its values look like those in
      // editable double cells but cannot be changed.
      disdoubleEditor = new EditorTextBox(typeof(double));
      disdoubleEditor.EnableEdit = false;
      disdoubleEditor.TypeConverter = conv;
      disdoubleEditor.AllowNull = true;

      percentEditor = new EditorTextBox(typeof(double));
      percentEditor.TypeConverter = new PercentTypeConverter(typeof(double), "#0%");
      percentEditor.EnableEdit = true;
      percentEditor.AllowNull = true;
      percentEditor.EditableMode = EditableMode.Always;

      // numEditor and disnumEditor accept integers from 0 to 99000 and allow null; they differ
      // only in EnableEdit.
      numEditor = new EditorTextBoxNumeric(typeof(int));
      numEditor.NumericCharStyle = NumericCharStyle.StandardIntegerChars;
      numEditor.MinimumValue = 0;
      numEditor.MaximumValue = 99000;
      numEditor.AllowNull = true;
      numEditor.EditableMode = EditableMode.Always;
      numEditor.EnableEdit = true;

      disnumEditor = new EditorTextBoxNumeric(typeof(int));
      disnumEditor.NumericCharStyle = NumericCharStyle.StandardIntegerChars;
      disnumEditor.MinimumValue = 0;
      disnumEditor.MaximumValue = 99000;
      disnumEditor.AllowNull = true;
      disnumEditor.EditableMode = EditableMode.Always;
      disnumEditor.EnableEdit = false;

      // Every behavior forwards EditEnded to its own handler on this form, and narokyBehavior,
      // prubehBehavior and zalohyBehavior also forward FocusEntering.
      eventsBehavior = new CustomEvents();
      eventsBehavior.EditEnded += new PositionCancelEventHandler(OnEditEnded);

      zalohaBehavior = new CustomEvents();
      zalohaBehavior.EditEnded += new PositionCancelEventHandler(OnEditZaloha);

      narokyBehavior = new CustomEvents();
      narokyBehavior.EditEnded += new PositionCancelEventHandler(OnEditEndNaroky);
      narokyBehavior.FocusEntering += new PositionCancelEventHandler(OnFocusEntering);

      prubehBehavior = new CustomEvents();
      prubehBehavior.EditEnded += new PositionCancelEventHandler(OnEditEndPrubeh);
      prubehBehavior.FocusEntering += new PositionCancelEventHandler(OnFocusEnterPrubeh);

      zalohyBehavior = new CustomEvents();
      zalohyBehavior.EditEnded += new PositionCancelEventHandler(OnEditEndZalohy);
      zalohyBehavior.FocusEntering += new PositionCancelEventHandler(OnFocusEnterZalohy);

      // Each combo list comes from a result read as XML. The arrays are sized from iter.Count and
      // filled in document order, so ids and captions stay paired by index when ValueMapping binds
      // them.
      XPathNodeIterator iter = Execution.Sql.ExecToXPathIterator("prostredky", "/*");
      int[] orderIds = new int[iter.Count];
      string[] orderCaptions = new string[iter.Count];
      int counter = 0;
      while (iter.MoveNext()) {
        orderIds[counter] = Convert.ToInt32(iter.Current.GetAttribute("prostredek_id", ""));
        orderCaptions[counter] = iter.Current.GetAttribute("nazev", "").ToString();
        ++counter;
      }
      editorProstredky = new EditorComboBox(typeof(int), orderIds, true);
      new ValueMapping() {
        DisplayStringList = orderCaptions,
        ValueList = orderIds
      }.BindValidator(editorProstredky);
      editorProstredky.EditableMode = EditableMode.Always;

      // cp_zeme is called with the argument 1, unlike the other two lists.
      iter = Execution.Sql.ExecToXPathIterator("cp_zeme", "/*", 1);
      int[] zemeids = new int[iter.Count];
      string[] zemecapts = new string[iter.Count];
      counter = 0;
      while (iter.MoveNext()) {
        zemeids[counter] = Convert.ToInt32(iter.Current.GetAttribute("zeme_id", ""));
        zemecapts[counter] = iter.Current.GetAttribute("nazev", "").ToString();
        ++counter;
      }
      editorZeme = new EditorComboBox(typeof(int), zemeids, true);
      new ValueMapping() {
        DisplayStringList = zemecapts,
        ValueList = zemeids
      }.BindValidator(editorZeme);
      editorZeme.EditableMode = EditableMode.Always;

      iter = Execution.Sql.ExecToXPathIterator("cp_meny", "/*");
      // The meny arrays are one longer than the result, with index 0 pairing id 0 and an empty
      // caption. For example, 3 result rows give 4 entries, the first of them blank.
      int[] menyids = new int[iter.Count + 1];
      string[] menycapts = new string[iter.Count + 1];
      menyids[0] = 0;
      menycapts[0] = "";
      counter = 1;
      while (iter.MoveNext()) {
        menyids[counter] = Convert.ToInt32(iter.Current.GetAttribute("mena_id", ""));
        menycapts[counter] = iter.Current.GetAttribute("nazev", "").ToString();
        ++counter;
      }
      editorMeny = new EditorComboBox(typeof(int), menyids, true);
      new ValueMapping() {
        DisplayStringList = menycapts,
        ValueList = menyids
      }.BindValidator(editorMeny);
      editorMeny.EditableMode = EditableMode.Always;

      // _filler binds the form to form.prikaz.xml. All parameters are set and both events
      // subscribed before Select is called, and AfterGroupListChanged is routed to the same
      // handler as AfterGroupSelected.
      _filler = new FormFiller(this, "form.prikaz.xml");
      _filler.Param("prikaz", _prikaz);
      _filler.Param("zcp", _zcp);
      _filler.Param("firma", _firma);
      _filler.Param("param1", 1);
      _filler.Param("param2", 2);
      _filler.Param("param3", 3);
      _filler.Param("param4", 4);
      _filler.Param("param5", 5);
      _filler.Param("param6", 6);
      _filler.Param("param7", 7);
      _filler.Param("param8", 8);
      _filler.AfterGroupSelected += new FormFiller.AfterGroupSelectedEventHandler(filler_AfterGroupSelected);
      _filler.AfterGroupListChanged += new FormFiller.AfterGroupListChangedEventHandler(filler_AfterGroupSelected);
      _filler.Select();

      // CheckZeme runs only while cpstav is "1", and ApplyRules runs after it in every state.
      if (cpstav.Text.Equals("1")) CheckZeme();

      ApplyRules();

      listDoklady.Items.Clear();
      // Entries in vpDoklad are separated by ';'. Empty segments are skipped and the rest trimmed,
      // so "a; b;;" lists "a" and "b".
      string[] ddd = vpDoklad.Text.Split(';');
      for (int a = 0; a < ddd.Length; ++a) {
        if (ddd[a].Length > 0) {
          listDoklady.Items.Add( ddd[a].Trim());
        }
      }

      // The three zeme buttons are enabled only when _zcp is true.
      if (_zcp) {
        butZemePocatek.Enabled = true;
        butZemeJednani.Enabled = true;
        butZemeKonec.Enabled = true;
      } else {
        butZemePocatek.Enabled = false;
        butZemeJednani.Enabled = false;
        butZemeKonec.Enabled = false;
      }

      LoadGridPrikaz();
      // wrapperSmeny is created on every load, but Fill is called only from LoadGrids. Its grid
      // therefore gets data only in state "2" with a cptyp other than "1".
      wrapperSmeny = new DataGridWrapper(gridSmeny, "grid.smeny.xml",
        "cp_smeny", "cp_smeny_update", "cp_smeny_add", "cp_smeny_del");
      wrapperSmeny.InsertParams(_prikaz);

      if (cpstav.Text.Equals("2")) LoadGrids();

      // The timer defers the automatic settlement until Load has returned, so buttonStorno_Click
      // runs on a fully loaded form.
      if (_vyuctovat) timerPostLoad.Enabled = true;
    }

    private void LoadGrids() {
      // cptyp "1" uses the single grid3 layout with Celkem totals. Any other type fills four
      // separate grids and wrapperSmeny, then runs VyuctovaniZaloh last.
      if (cptyp.Text.Equals("1")) {
        LoadGridVyuctovani();
        Celkem();
      } else {
        GridZalohy();
        GridVydaje();
        GridPrubeh();
        GridNaroky();
        CelkemNaroky();
        wrapperSmeny.Fill(_prikaz);
        VyuctovaniZaloh();
      }
    }

    private void timerPostLoad_Tick(object sender, EventArgs e) {
      // The timer is switched off first so the settlement is attempted at most once; the state is
      // checked again before buttonStorno_Click is called.
      timerPostLoad.Enabled = false;
      if (cpstav.Text.Equals("1")) buttonStorno_Click(null, null);
    }

    private void LoadGridVyuctovani() {
      grid3.BorderStyle = BorderStyle.FixedSingle;
      XPathNodeIterator iterator = Execution.Sql.ExecToXPathIterator("cp_radky", "/radky", _prikaz);
      // Two header rows plus two rows per record. For example, 3 records give (3 + 1) * 2 = 8
      // rows, and the records start at rows 2, 4 and 6.
      int rows = (iterator.Count + 1) * 2;
      grid3.Redim(1, 1);
      grid3.Redim(rows, 13);
      // FixedRows of 2 covers both header rows; most captions span them with RowSpan 2, while
      // columns 1 and 2 have separate top and bottom captions.
      grid3.FixedRows = 2;

      grid3[0, 0] = new ColumnHeader("Datum", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3[0, 0].RowSpan = 2;
      grid3.Columns[0].Width = 40;

      grid3[0, 1] = new ColumnHeader("Odjezd", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3[1, 1] = new ColumnHeader("Příjezd", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3.Columns[1].Width = _w1;

      grid3[0, 2] = new ColumnHeader("hod.", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3[1, 2] = new ColumnHeader("hod.", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3.Columns[2].Width = _w2;

      grid3[0, 3] = new ColumnHeader("Použitý dopr. prostř.", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3[0, 3].RowSpan = 2;
      grid3.Columns[3].Width = 60;

      grid3[0, 4] = new ColumnHeader("Počet uj. km", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3[0, 4].RowSpan = 2;
      grid3.Columns[4].Width = 50;

      grid3[0, 5] = new ColumnHeader("Základní náhrada", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3[0, 5].RowSpan = 2;
      grid3.Columns[5].Width = 60;

      grid3[0, 6] = new ColumnHeader("Náhrada za PH", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3[0, 6].RowSpan = 2;
      grid3.Columns[6].Width = 60;
      grid3[0, 7] = new ColumnHeader("Jízdné a míst. přepr.", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3[0, 7].RowSpan = 2;
      grid3.Columns[7].Width = 60;

      grid3[0, 8] = new ColumnHeader("Krác. strav.", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3[0, 8].RowSpan = 2;
      grid3.Columns[8].Width = 40;
      grid3[0, 9] = new ColumnHeader("Stravné", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3[0, 9].RowSpan = 2;
      grid3.Columns[9].Width = 50;
      grid3[0, 10] = new ColumnHeader("Nocležné", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3[0, 10].RowSpan = 2;
      grid3.Columns[10].Width = 60;
      grid3[0, 11] = new ColumnHeader("Vedlejší výdaje", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3[0, 11].RowSpan = 2;
      grid3.Columns[11].Width = 60;
      grid3[0, 12] = new ColumnHeader("Celkem", visualColHeader, ColumnHeaderBehavior.NoSortNoResizeHeader);
      grid3[0, 12].RowSpan = 2;
      grid3.Columns[12].Width = 60;

      grid3.Rows[0].Height = 20;
      grid3.Rows[1].Height = 20;

      // The loop steps two rows at a time and runs once per counted record. AddRow receives the
      // top row index, true, and the values read by attribute name, and both rows of the pair then
      // get height 22.
      for (int row = 2; row < grid3.RowsCount; row += 2) {
        if (iterator.MoveNext()) {
          AddRow(
            row, true, ValueInt(iterator, "radek_id"), ValueString(iterator, "datum"), ValueString(iterator, "Odjezd"),
            ValueString(iterator, "Prijezd"), ValueDateTime(iterator, "casod"), ValueDateTime(iterator, "casdo"),
            ValueComboInt(iterator, "DoprProstr"), ValueInt(iterator, "auto_id"),
            ValueInt(iterator, "Km"), ValueDouble(iterator, "Jizdne"), ValueDouble(iterator, "kraceni"), ValueDouble(iterator, "Stravne"),
            ValueDouble(iterator, "Noclezne"), ValueDouble(iterator, "VedlVydaje"), ValueDouble(iterator, "celkem"),
            ValueString(iterator, "sazba"), ValueString(iterator, "cena"),
            ValueDouble(iterator, "nahrada"), ValueDouble(iterator, "nahrada_ph"));
        }
        grid3.Rows[row].Height = 22;
        grid3.Rows[row + 1].Height = 22;
      }

    }
  }
}
