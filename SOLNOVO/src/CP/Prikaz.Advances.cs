/*
 * Builds and refreshes the grid that settles a trip's advances, and sets the order form's layout
 * rules. VyuctovaniZaloh loads the advance rows for _prikaz and sizes gridPrepocty to 15 rows,
 * with one block of columns per advance. ColPrepocet then fills each block, using ComboPrevod for
 * the currency choices and the Value* helpers to turn query attributes into typed values or null.
 * OnFocusEnterZalohy records the focused cell; OnEditEndZalohy finds the edited block, sends its
 * values to cp_zaloha_menaset, rebuilds the grid and refocuses the recorded position. ApplyRules
 * and the RulesFor* methods show, hide and relabel controls and choose tab pages from the form's
 * type, stage, year and transport fields.
 */
using System;
using System.Globalization;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml.XPath;
using SG2005;
using SG2005.BehaviorModels;
using SG2005.Cells.Real;
using SG2005.DataModels;
using SG2005.VisualModels;
using SL2005.ComponentModel.Validator;
using SOLNOVO;

namespace SOLNOVO.CP
{
    /// <summary>
    /// Objednávka pracovní cesty.
    /// </summary>
    public partial class Prikaz : Form
    {
        #region zalohy

        /// <summary>
        /// Vytvoří zápatí vyúčtování záloh.
        /// </summary>
        private void VyuctovaniZaloh()
        {
            // Rebuilds the whole grid on every call. Column 0 holds row labels, and each row
            // returned by cp_zalohyprehled gets one block of columns. The first block is one
            // column wide; each later block is two columns wide, or three when foreign purchases
            // are checked. OnEditEndZalohy calls this again after each save, so every cell is
            // recreated.
            this.gridPrepocty.BorderStyle = BorderStyle.FixedSingle;
            // počet jednomo, či vícesloupcové tabulky
            bool ZahranicniNakupy = this.checkZahranicni.Checked;

            // zjištění počtu záloh
            XPathNodeIterator iterator = Execution.Sql.ExecToXPathIterator("cp_zalohyprehled", "/row", _prikaz);

            // výpočet počtu sloupců
            int pole = 0;
            // Example with three advance rows: checked gives 2 + 2 * 3 = 8 columns (0 labels, 1
            // first advance, 2–4 and 5–7 the others); unchecked gives 2 + 2 * 2 = 6 columns (0, 1,
            // 2–3, 4–5). The leading 2 covers the label column and the single-width first block.
            if (ZahranicniNakupy)
                // více měn, vícesloupcová tabulka
                pole = 2 + ((iterator.Count - 1) * 3);
            else
                // jedna měna, jednosloupcová tabulka
                pole = 2 + ((iterator.Count - 1) * 2);

            // nastavení velikost
            // sloupce
            this.gridPrepocty.Redim(1, 1);
            // Shrinking to 1×1 before the real size leaves no cell of the previous layout outside
            // the corner. The 15 rows are header row 0 plus the 14 labelled rows 1–14 written
            // below.
            this.gridPrepocty.Redim(15, pole);
            // Row 0 stays fixed and carries each block's short name from zkratka.
            this.gridPrepocty.FixedRows = 1;

            // Header
            this.gridPrepocty[0, 0] = new SG2005.Cells.Real.ColumnHeader("", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            // The label column gets a fixed width; ColPrepocet sets the widths of the advance
            // columns.
            this.gridPrepocty.Columns[0].Width = 150;

            // výpis řádků

            // platby predem
            int r = 1;
            // This row order must match the fixed row indexes used by ColPrepocet and read back in
            // OnEditEndZalohy (6 currency, 7 rate, 8 rate date, 11 foreign part). Inserting a row
            // here shifts all of them.
            this.gridPrepocty[r, 0] = new RowHeader("Platby předem");
            this.gridPrepocty[r, 0].VisualModel = this.modelHeader;

            // prubeh
            r++;
            this.gridPrepocty[r, 0] = new RowHeader("Nároky v průběhu");
            this.gridPrepocty[r, 0].VisualModel = this.modelHeader;

            // naklady
            r++;
            this.gridPrepocty[r, 0] = new RowHeader("Celkem náklady");
            this.gridPrepocty[r, 0].VisualModel = this.modelHeader;

            // zaloha
            r++;
            this.gridPrepocty[r, 0] = new RowHeader("Záloha");
            this.gridPrepocty[r, 0].VisualModel = this.modelHeader;

            // doplatek
            r++;
            this.gridPrepocty[r, 0] = new RowHeader("Doplatek (+) - přeplatek (-)");
            this.gridPrepocty[r, 0].VisualModel = this.modelHeader;

            // mena
            r++;
            // Row 6 holds the per-advance currency combo from ComboPrevod.
            this.gridPrepocty[r, 0] = new RowHeader("Přepočítat na měnu");
            this.gridPrepocty[r, 0].VisualModel = this.modelHeader;

            // kurz
            r++;
            // Row 7 holds the rate, and its neighbouring column holds the rounding value.
            this.gridPrepocty[r, 0] = new RowHeader("Kurz (Kč / Jednotka)");
            this.gridPrepocty[r, 0].VisualModel = this.modelHeader;

            // datum kurz
            r++;
            this.gridPrepocty[r, 0] = new RowHeader("Datum platnosti kurzu");
            this.gridPrepocty[r, 0].VisualModel = this.modelHeader;

            // prepocteno
            r++;
            this.gridPrepocty[r, 0] = new RowHeader("Přepočteno");
            this.gridPrepocty[r, 0].VisualModel = this.modelHeader;

            // po prepoctu
            r++;
            this.gridPrepocty[r, 0] = new RowHeader("Celkem po přepočtu");
            this.gridPrepocty[r, 0].VisualModel = this.modelHeader;

            // valuty
            r++;
            this.gridPrepocty[r, 0] = new RowHeader("Valutová část");
            this.gridPrepocty[r, 0].VisualModel = this.modelHeader;

            // kc
            r++;
            this.gridPrepocty[r, 0] = new RowHeader("Korunová část");
            this.gridPrepocty[r, 0].VisualModel = this.modelHeader;

            // zaokrouhleni
            r++;
            this.gridPrepocty[r, 0] = new RowHeader("Zaokrouhlení");
            this.gridPrepocty[r, 0].VisualModel = this.modelHeader;

            // doplaceno - vraceno
            r++;
            this.gridPrepocty[r, 0] = new RowHeader("Doplaceno (+) - vráceno (-)");
            this.gridPrepocty[r, 0].VisualModel = this.modelHeader;

            r++;

            // výpis sloupců
            int c = 1;
            // záloha
            while (c < this.gridPrepocty.ColumnsCount)
            {
                // The column count comes from the same row count, so c reaches ColumnsCount right
                // after the last row is placed. Each row gets exactly one ColPrepocet call.
                if (iterator.MoveNext())
                {
                    // Each attribute goes through a helper that matches its type. Empty text
                    // becomes null, except namenu, which becomes 1. kurzkc and valuty are parsed
                    // as en-US doubles, zaloha_id and zakolik as ints, and datum_kurz as a
                    // DateTime; every other attribute stays a string.
                    this.ColPrepocet(c,
                          this.ValueInt(iterator, "zaloha_id"),
                          this.ValueString(iterator, "zkratka"),
                          this.ValueString(iterator, "celkemmimo"),
                          this.ValueString(iterator, "celkemprubeh"),
                          this.ValueString(iterator, "naklady"),
                          this.ValueString(iterator, "zaloha"),
                          this.ValueString(iterator, "doplatek"),
                          this.ValueComboInt(iterator, "namenu"),
                          this.ValueDouble(iterator, "kurzkc"),
                          this.ValueInt(iterator, "zakolik"),
                          this.ValueString(iterator, "prepocteno"),
                          this.ValueString(iterator, "poprepoctu"),
                          this.ValueDouble(iterator, "valuty"),
                          this.ValueString(iterator, "edit"),
                          this.ValueString(iterator, "vkc"),
                          this.ValueString(iterator, "zaokrouhleni"),
                          this.ValueString(iterator, "upraveno"),
                          // kc
                          this.ValueString(iterator, "celkemmimo_kc"),
                          this.ValueString(iterator, "celkemprubeh_kc"),
                          this.ValueString(iterator, "naklady_kc"),
                          this.ValueString(iterator, "zaloha_kc"),
                          this.ValueString(iterator, "doplatek_kc"),
                          this.ValueString(iterator, "prepocteno_kc"),
                          this.ValueString(iterator, "poprepoctu_kc"),
                          this.ValueString(iterator, "valuty_kc"),
                          this.ValueString(iterator, "upraveno_kc"),
                          this.ValueDateTime(iterator, "datum_kurz")
                          );
                }
                // Column 1 is single-width, so the next block starts at 2. Later blocks step by
                // their width: 3 with foreign purchases (foreign amount, rate, Kč) or 2 otherwise.
                if (c == 1)
                    c++;
                else
                {
                    if (ZahranicniNakupy)
                        c = c + 3;
                    else
                        c = c + 2;
                }
            }
            // vypise chybu
            this.labelError.Text = Execution.Sql.ExecToValue("cp_checkkurz", _prikaz).ToString();
        }

        /// <summary>
        /// Vytvoří sloupec zálohy.
        /// </summary>
        private void ColPrepocet(int c, object id, object zkratka,
            object predem, object prubeh, object naklady, object zaloha, object doplatek,
                object mena, object kurz, object zakolik, object prepocteno, object poprepoctu, object valuty,
                object edit, object vkc, object zaokrouhleni, object upraveno,
            object predem_kc, object prubeh_kc, object naklady_kc, object zaloha_kc, object doplatek_kc,
                object prepocteno_kc, object poprepoctu_kc, object valuty_kc, object upraveno_kc,
            object datum_kurz)
        {
            // radek
            int r = 0;

            // Fills rows 0–14 of one block starting at column c. For c == 1 all cells are
            // single-width, and the currency, rate and date rows hold read-only placeholders. For
            // later blocks most rows span two columns, and the currency, rate, rounding, date and
            // foreign-part cells get zalohyBehavior. In foreign mode the third column is then
            // filled with the Kč amounts.
            bool ZahranicniNakupy = this.checkZahranicni.Checked;

            // záloha id
            this.gridPrepocty[r, c] = new SG2005.Cells.Real.ColumnHeader(zkratka, this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            // The advance id is carried on the header cell's Tag; OnEditEndZalohy reads it from
            // row 0 of the block's first column.
            this.gridPrepocty[r, c].Tag = id;
            // Column 1 holds only the payments-in-advance block, so it gets one wider column. The
            // widths of later blocks follow their two- or three-column layout.
            if (c == 1) // sloupec 'Platby předem'
                this.gridPrepocty.Columns[c].Width = 100;
            else if (ZahranicniNakupy)
            {
                // více měn, vícesloupcová tabulka
                this.gridPrepocty.Columns[c + 0].Width = 65; // devizova
                this.gridPrepocty.Columns[c + 1].Width = 35; // kurz
                this.gridPrepocty.Columns[c + 2].Width = _w1; // kc
                // The header spans the full block, so one short name labels the foreign, rate and
                // Kč columns together.
                this.gridPrepocty[r, c].ColumnSpan = 3;
            }
            else
            {
                // jedna měna, jednosloupcová tabulka
                this.gridPrepocty.Columns[c + 0].Width = 65; // devizova
                this.gridPrepocty.Columns[c + 1].Width = 35; // kurz
                this.gridPrepocty[r, c].ColumnSpan = 2;
            }
            r++;

            // předem
            this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(predem, typeof(string));
            // rworkModel cells with editing off are display-only values from the query.
            this.gridPrepocty[r, c].VisualModel = this.rworkModel;
            this.gridPrepocty[r, c].DataModel.EnableEdit = false;
            // Column 1 keeps span 1 because its block has one column. In later blocks the
            // two-column span leaves the third column free for the Kč cells in foreign mode.
            if (c > 1) this.gridPrepocty[r, c].ColumnSpan = 2;
            r++;

            // prubeh
            this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(prubeh, typeof(string));
            this.gridPrepocty[r, c].VisualModel = this.rworkModel;
            this.gridPrepocty[r, c].DataModel.EnableEdit = false;
            if (c > 1) this.gridPrepocty[r, c].ColumnSpan = 2;
            r++;

            // naklady
            this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(naklady, typeof(string));
            this.gridPrepocty[r, c].VisualModel = this.rworkModel;
            this.gridPrepocty[r, c].DataModel.EnableEdit = false;
            if (c > 1) this.gridPrepocty[r, c].ColumnSpan = 2;
            r++;

            // zaloha
            this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(zaloha, typeof(string));
            this.gridPrepocty[r, c].VisualModel = this.rworkModel;
            this.gridPrepocty[r, c].DataModel.EnableEdit = false;
            if (c > 1) this.gridPrepocty[r, c].ColumnSpan = 2;
            r++;

            // doplatek
            this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(doplatek, typeof(string));
            this.gridPrepocty[r, c].VisualModel = this.rworkModel;
            this.gridPrepocty[r, c].DataModel.EnableEdit = false;
            if (c > 1) this.gridPrepocty[r, c].ColumnSpan = 2;
            r++;

            // mena
            if (c == 1)
            {
                // řádek 'Platby předem'
                this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell("ponechat v Kč", typeof(string));
                // The first block offers no currency, rate or date choice. Row 6 shows fixed text,
                // and rows 7 and 8 stay empty; all three are read-only.
                this.gridPrepocty[r, c].VisualModel = this.rworkModel;
                this.gridPrepocty[r, c].DataModel.EnableEdit = false;
            }
            else
            {
                this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(mena);
                // The cell's data model is swapped for a combo built from this advance id, because
                // the allowed currencies are queried per advance.
                this.gridPrepocty[r, c].DataModel = this.ComboPrevod(id);
                this.gridPrepocty[r, c].DataModel.AllowStringConversion = false;
                this.gridPrepocty[r, c].VisualModel = this.rgreyModel;
                if (c > 1) this.gridPrepocty[r, c].ColumnSpan = 2;
                this.gridPrepocty[r, c].Behaviors.Add(this.zalohyBehavior);
            }
            r++;

            // kurz
            if (c == 1)
            {
                // řádek 'Platby předem'
                this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(null, typeof(string));
                this.gridPrepocty[r, c].VisualModel = this.rworkModel;
                this.gridPrepocty[r, c].DataModel.EnableEdit = false;
            }
            else
            {
                // The rate cell has no span, because column c + 1 of the same row holds the
                // rounding value that OnEditEndZalohy reads back.
                this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(kurz);
                this.gridPrepocty[r, c].VisualModel = this.rgreyModel;
                this.gridPrepocty[r, c].DataModel = this.kurzEditor;
                this.gridPrepocty[r, c].DataModel.EnableEdit = true;
                this.gridPrepocty[r, c].Behaviors.Add(this.zalohyBehavior);

                // zaokrouhlit na

                this.gridPrepocty[r, c + 1] = new SG2005.Cells.Real.Cell(zakolik, this.numEditor);
                this.gridPrepocty[r, c + 1].VisualModel = this.rgreyModel;
                this.gridPrepocty[r, c + 1].Behaviors.Add(this.zalohyBehavior);
            }
            r++;

            // datum
            if (c == 1)
            {
                // řádek 'Platby předem'
                this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(null, typeof(string));
                this.gridPrepocty[r, c].VisualModel = this.rworkModel;
                this.gridPrepocty[r, c].DataModel.EnableEdit = false;
            }
            else
            {
                // A DateTime cell that holds the value from ValueDateTime, or null when datum_kurz
                // was empty.
                this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(datum_kurz, typeof(DateTime));
                this.gridPrepocty[r, c].VisualModel = this.rgreyModel;
                this.gridPrepocty[r, c].ColumnSpan = 2;
                this.gridPrepocty[r, c].Behaviors.Add(this.zalohyBehavior);
            }
            r++;

            // prepocteno
            this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(prepocteno, typeof(string));
            this.gridPrepocty[r, c].VisualModel = this.rworkModel;
            this.gridPrepocty[r, c].DataModel.EnableEdit = false;
            if (c > 1) this.gridPrepocty[r, c].ColumnSpan = 2;
            r++;

            // po prepoctu
            this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(poprepoctu, typeof(string));
            this.gridPrepocty[r, c].VisualModel = this.rworkModel;
            this.gridPrepocty[r, c].DataModel.EnableEdit = false;
            if (c > 1) this.gridPrepocty[r, c].ColumnSpan = 2;
            r++;

            // valuty
            if (edit.ToString().Equals("1"))
            {
                // editace pro upravu zalohy
                this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(valuty);
                // An edit value of "1" makes the foreign-part cell use doubleEditor with the grey
                // model. Any other value uses disdoubleEditor with the work model. Both variants
                // keep zalohyBehavior.
                this.gridPrepocty[r, c].VisualModel = this.rgreyModel;
                this.gridPrepocty[r, c].DataModel = this.doubleEditor;
                this.gridPrepocty[r, c].Behaviors.Add(this.zalohyBehavior);
            }
            else
            {
                // editace pro stav
                this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(valuty);
                this.gridPrepocty[r, c].VisualModel = this.rworkModel;
                this.gridPrepocty[r, c].DataModel = this.disdoubleEditor;
                this.gridPrepocty[r, c].Behaviors.Add(this.zalohyBehavior);
            }
            // The span is applied after either branch so both variants cover the same two columns.
            if (c > 1) this.gridPrepocty[r, c].ColumnSpan = 2;
            r++;

            //-------- Kc --------
            // kc
            this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(vkc, typeof(string));
            this.gridPrepocty[r, c].VisualModel = this.rworkModel;
            this.gridPrepocty[r, c].DataModel.EnableEdit = false;
            if (c > 1) this.gridPrepocty[r, c].ColumnSpan = 2;
            r++;

            // zaokrouhleni
            this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(zaokrouhleni, typeof(string));
            this.gridPrepocty[r, c].VisualModel = this.rworkModel;
            this.gridPrepocty[r, c].DataModel.EnableEdit = false;
            if (c > 1) this.gridPrepocty[r, c].ColumnSpan = 2;
            r++;

            // doplaceno - vraceno
            this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(upraveno, typeof(string));
            this.gridPrepocty[r, c].VisualModel = this.rworkModel;
            this.gridPrepocty[r, c].DataModel.EnableEdit = false;
            if (c > 1) this.gridPrepocty[r, c].ColumnSpan = 2;

            #region kc

            // Only foreign mode has a third column, and the first block never gets one. c moves to
            // that column (c + 2) and r restarts at row 1. Rows 1–13 get read-only cells, of which
            // rows 6, 7 and 12 are empty; row 14 of that column is not written here.
            if (ZahranicniNakupy && (c > 1))
            {
                c = c + 2;
                r = 1;

                // platby predem
                this.ColPrepocty(r++, c, predem_kc);

                // prubeh
                this.ColPrepocty(r++, c, prubeh_kc);

                // naklady
                this.ColPrepocty(r++, c, naklady_kc);

                // zaloha
                this.ColPrepocty(r++, c, zaloha_kc);

                // doplatek
                this.ColPrepocty(r++, c, doplatek_kc);

                // mena
                this.ColPrepocty(r++, c, null);

                // kurz
                this.ColPrepocty(r++, c, null);

                // datum
                this.ColPrepocty(r++, c, doplatek_kc);

                // prepocteno
                this.ColPrepocty(r++, c, poprepoctu_kc);

                // po prepoctu
                this.ColPrepocty(r++, c, valuty_kc);

                // valutova cast
                this.ColPrepocty(r++, c, vkc); // presah textu

                // kc
                this.ColPrepocty(r++, c, null);

                // zaokrouhleni
                this.ColPrepocty(r++, c, upraveno_kc);
            }
            #endregion kc
        }

        /// <summary>
        /// Vytvoří needitovatelné sloupce kc.
        /// </summary>
        private void ColPrepocty(int r, int c, object castka)
        {
            // radek
            this.gridPrepocty[r, c] = new SG2005.Cells.Real.Cell(castka, typeof(string));
            // Creates one single-width, read-only text cell. Values arrive as attribute strings
            // from ValueString, or as null for a blank cell.
            this.gridPrepocty[r, c].VisualModel = this.rworkModel;
            this.gridPrepocty[r, c].DataModel.EnableEdit = false;
        }

        /// <summary>
        /// Combo s povolenými převody měn.
        /// </summary>
        private SG2005.DataModels.EditorComboBox ComboPrevod(object id)
        {
            // Runs the query for one advance id and builds a new editor on each call, so every
            // block's currency cell gets its own list.
            XPathNodeIterator iterator = Execution.Sql.ExecToXPathIterator("cp_zaloha_meny", "/*", id);

            // tvorba pole
            int[] key = new int[iterator.Count];
            // Both arrays are sized from the node count before iterating. key[i] is the mena_id
            // and value[i] its name, so the two stay index-aligned.
            string[] value = new string[iterator.Count];

            int i = 0;
            while (iterator.MoveNext())
            {
                key[i] = Convert.ToInt32(iterator.Current.GetAttribute("mena_id", ""));
                value[i] = iterator.Current.GetAttribute("nazev", "").ToString();
                i++;
            }

            // tvorba organizéru
            EditorComboBox editor = new EditorComboBox(typeof(int), key, true);
            // The mapping shows the name while the cell's value is the int id. For example, ids
            // {1, 3} with names {X, Y} display Y when the value is 3.
            ValueMapping map = new ValueMapping();
            map.DisplayStringList = value;
            map.ValueList = key;
            map.BindValidator(editor);
            // Editing starts on F2, on a double-click or on any key press.
            editor.EditableMode = SG2005.EditableMode.F2Key | SG2005.EditableMode.DoubleClick | SG2005.EditableMode.AnyKey;
            return editor;
        }

        /// <summary>
        /// Zachytí změnu ivaluta, přepočte kurz, celkem.
        /// </summary>
        private void OnEditEndZalohy(object sender, PositionCancelEventArgs e)
        {
            // Maps the edited column back to the first column of its advance block. In foreign
            // mode blocks start at 2, 5, 8…: column 6 gives (4 / 3) * 3 + 2 = 5, and column 7 also
            // gives 5. In Kč mode blocks start at even columns: clearing the low bit turns 3 into
            // 2 and 5 into 4.
            int Column;

            if (this.checkZahranicni.Checked)
                // více měn podle zahraniční platby
                Column = ((e.Position.Column - 2) / 3 * 3) + 2;
            else
                // pouze Kč
                Column = e.Position.Column & 0x0FFFFFFE;

            // Values are read by fixed row index from the block's first column, following the
            // layout ColPrepocet built. Row 0 Tag is the advance id, row 6 the currency, row 7 the
            // rate, row 7 of the next column the rounding, and rows 8 and 11 further cells of the
            // block.
            object id = this.gridPrepocty[0, Column].Tag;
            object mena = this.gridPrepocty[6, Column].Value;
            object kurz = this.gridPrepocty[7, Column].Value;
            object zakol = this.gridPrepocty[7, Column + 1].Value;
            object valuty = this.gridPrepocty[8, Column].Value;
            object edit = this.gridPrepocty[11, Column].Value;

            // Arguments are passed in this order: currency, rate, rounding, row 11 value, advance
            // id, row 8 value.
            Execution.Sql.Execute("cp_zaloha_menaset", mena, kurz, zakol, edit, id, valuty);
            // The grid is rebuilt from the database so recalculated amounts and the cp_checkkurz
            // message appear. The rebuild recreates every cell, so focus is restored from the row
            // and column saved in OnFocusEnterZalohy rather than from a cell reference.
            this.VyuctovaniZaloh();
            this.gridPrepocty[_rZalohy, _cZalohy].Focus();
        }

        public void OnFocusEnterZalohy(object sender, PositionCancelEventArgs e)
        {
            // Records the position of the cell that gets focus, so OnEditEndZalohy can return
            // focus to the same place after the rebuild.
            _rZalohy = e.Position.Row;
            _cZalohy = e.Position.Column;
        }

        private object ValueString(XPathNodeIterator iterator, string column)
        {
            // XPathNavigator.GetAttribute returns an empty string for a missing attribute, so both
            // missing and empty attributes map to null here.
            if (iterator.Current.GetAttribute(column, "") == string.Empty)
                return null;
            else
                return iterator.Current.GetAttribute(column, "");
        }

        private object ValueInt(XPathNodeIterator iterator, string column)
        {
            // Non-empty text must be a valid integer, or int.Parse throws FormatException.
            if (iterator.Current.GetAttribute(column, "") == string.Empty)
                return null;
            else
                return int.Parse(iterator.Current.GetAttribute(column, ""));
        }

        private object ValueDateTime(XPathNodeIterator iterator, string column)
        {
            // DateTime.Parse uses the current culture, so the date text from the query must be
            // readable in that culture.
            if (iterator.Current.GetAttribute(column, "") == string.Empty)
                return null;
            else
                return DateTime.Parse(iterator.Current.GetAttribute(column, ""));
        }

        private object ValueComboInt(XPathNodeIterator iterator, string column)
        {
            // Unlike ValueInt, an empty value yields 1 instead of null, so the currency combo
            // always starts with an id.
            if (iterator.Current.GetAttribute(column, "") == string.Empty)
                return 1; // CZK jako default
            else
                return int.Parse(iterator.Current.GetAttribute(column, ""));
        }

        private object ValueComboInt0(XPathNodeIterator iterator, string column)
        {
            // Same as ValueComboInt but with 0 as the empty default.
            if (iterator.Current.GetAttribute(column, "") == string.Empty)
                return 0;
            else
                return int.Parse(iterator.Current.GetAttribute(column, ""));
        }

        private object ValueDouble(XPathNodeIterator iterator, string column)
        {
            if (iterator.Current.GetAttribute(column, "") == string.Empty)
                return null;
            else
            {
                // en-US fixes '.' as the decimal separator, so "25.5" parses to 25.5 even when the
                // current culture uses a comma.
                CultureInfo ci = new CultureInfo("en-US");
                return Double.Parse(iterator.Current.GetAttribute(column, ""), ci);
            }
        }

        private object ValueDouble0(XPathNodeIterator iterator, string column)
        {
            // Treats the exact text "0.0000" like an empty value and returns null. Other spellings
            // of zero, such as "0" or "0.00", still parse to 0.
            if ((iterator.Current.GetAttribute(column, "") == string.Empty) ||
                      (iterator.Current.GetAttribute(column, "").Equals("0.0000")))
                return null;
            else
            {
                CultureInfo ci = new CultureInfo("en-US");
                return Double.Parse(iterator.Current.GetAttribute(column, ""), ci);
            }
        }
        #endregion zalohy

        private void filler_AfterGroupSelected(object sender, FormFillerEventArgs e)
        {
            // Only a change to the filler group named "benzin" reapplies the transport rule.
            if (e.Group.Equals("benzin")) RulesForAuto();
        }

        private void ApplyRules()
        {
            // The text of cptyp selects the layout: "1" is the order layout, and anything else is
            // the trip layout with foreign parts. cpstav "1" is the stage before departure, and
            // anything else is the settlement stage.
            RulesForAuto();
            RulesForZaokrohleni();
            RulesForMista();
            RulesFor2007();

            // příkaz
            if (this.cptyp.Text.Equals("1"))
            {
                // The order layout shows the single document-number field and its validator, and
                // hides the document list with its add and delete buttons.
                groupZPStravne.Visible = false;
                checkZahranicni.Visible = false;
                this.groupSazby.Text = "Sazby a krácení stravného pro tuzemskou pracovní cestu";
                this.label18.Visible = true;
                this.label28.Visible = true;
                this.textDokladCislo.Visible = true;
                this.vpDoklad.Visible = true;
                this.label43.Visible = false;
                this.listDoklady.Visible = false;
                this.dokladAdd.Visible = false;
                this.dokladDel.Visible = false;
            }
            else
            {
                // The trip layout shows lStravne1/2, lKapesne1/2, kapesne and snizeniStravne,
                // which the other branch leaves unchanged. It also shows the document list instead
                // of the single number field.
                lStravne1.Visible = true;
                lStravne2.Visible = true;
                lKapesne1.Visible = true;
                lKapesne2.Visible = true;
                kapesne.Visible = true;
                snizeniStravne.Visible = true;
                groupZPStravne.Visible = true;
                checkZahranicni.Visible = true;
                this.groupSazby.Text = "Sazby v tuzemské části pracovní cesty a krácení stravného";
                this.label18.Visible = false;
                this.label28.Visible = false;
                this.textDokladCislo.Visible = false;
                this.vpDoklad.Visible = false;
                this.label43.Visible = true;
                this.listDoklady.Visible = true;
                this.dokladAdd.Visible = true;
                this.dokladDel.Visible = true;
            }

            // vytvoreni listu
            this.tabPrikaz.TabPages.Clear();
            // Tabs are cleared and re-added on every call, so tabPagePrikaz is always first and
            // the rest follow the stage and type. Calling ApplyRules again after a state change
            // rebuilds the set.
            this.tabPrikaz.TabPages.Add(tabPagePrikaz);

            // In stage "1" the itinerary buttons and groupBox2 stay enabled and only the order tab
            // is shown. Otherwise they are disabled and the settlement tabs are added.
            if (this.cpstav.Text.Equals("1"))
            {
                // neco pred odjezdem - zalohy
                this.buttonStorno.Text = "Vyúčtovat příkaz";

                this.butZemePocatek.Enabled = true;
                this.butZemeJednani.Enabled = true;
                this.butZemeKonec.Enabled = true;
                this.buttonMista.Enabled = true;
                this.groupBox2.Enabled = true;
            }
            else
            {
                // po navratu - vyuctovani
                this.buttonStorno.Text = "Stornovat vyúčtování";

                this.butZemePocatek.Enabled = false;
                this.butZemeJednani.Enabled = false;
                this.butZemeKonec.Enabled = false;
                this.buttonMista.Enabled = false;
                this.groupBox2.Enabled = false;

                // vytvoreni listu vyuctovani na zaklade typu
                if (this.cptyp.Text.Equals("1"))
                {
                    // příkaz
                    this.tabPrikaz.TabPages.Add(tabPageVyuctovani);
                }
                else
                {
                    // cesta
                    this.tabPrikaz.TabPages.Add(tabZalohy);
                    // Trip settlement shows the advances, itinerary, claims and advance-summary
                    // tabs in that order.
                    this.tabPrikaz.TabPages.Add(tabPrubeh);
                    this.tabPrikaz.TabPages.Add(tabNaroky);
                    this.tabPrikaz.TabPages.Add(tabZalohySum);
                }
                // The note and signature tabs come last in both settlement layouts.
                this.tabPrikaz.TabPages.Add(tabPagePoznamka);
                this.tabPrikaz.TabPages.Add(tabPagePodpisy);
            }
        }

        private void RulesFor2007()
        {
            // Defaults to 2007, so an empty or non-numeric cprok takes the first branch; the empty
            // catch swallows the conversion error.
            int rok = 2007;
            try
            {
                rok = Convert.ToInt32(this.cprok.Text);
            }
            catch { };

            // je nastaveny od 1.1.2007 - mz. 300/2006 Sb.
            if (rok > 2006)
            {
                // For later years the reduction labels refer to meals in general, and the extra
                // meal fields (jidlo03, jidlozp03) and the foreign reduction fields are shown.
                // Earlier years name breakfast, lunch and dinner separately and reverse the
                // visibility.
                this.l5.Text = "Kč, kr. za bezplatně poskyt. jídlo";
                this.l12.Text = "Kč, kr. za každé bezplat. poskyt. jídlo";
                this.l18.Text = "Kč, kr. za každé bezplat. poskyt. jídlo";

                lJidlo.Visible = true;
                jidlo03.Visible = true;
                l03.Visible = true;

                // zahranicni sloupec
                this.groupZPStravne.Text = "Krácení stravného v zahraniční části pracovní cesty, kapesné";

                this.lzp1.Visible = true;
                this.lzp6.Visible = true;
                this.lzp12.Visible = true;

                this.kracenizp1.Visible = true;
                this.kracenizp6.Visible = true;
                this.kracenizp12.Visible = true;

                this.lzp1text.Visible = true;
                this.lzp6text.Visible = true;
                this.lzp12text.Visible = true;

                this.lzpJidlo.Visible = true;
                this.jidlozp03.Visible = true;
                this.lzp03.Visible = true;

                // Visibility of groupBox2 is decided here by year, while ApplyRules sets its
                // Enabled state by stage. The two are set independently.
                groupBox2.Visible = false;
            }
            else
            {
                l5.Text = "Kč, kr. za bezplatně poskyt. snídani";
                l12.Text = "Kč, kr. za bezplatně poskyt. oběd";
                l18.Text = "Kč, kr. za bezplatně poskyt. večeři";

                lJidlo.Visible = false;
                jidlo03.Visible = false;
                l03.Visible = false;

                // zahranicni sloupec
                this.groupZPStravne.Text = "Stravné a kapesné v zahraniční části pracovní cesty";

                this.lzp1.Visible = false;
                this.lzp6.Visible = false;
                this.lzp12.Visible = false;

                this.kracenizp1.Visible = false;
                this.kracenizp6.Visible = false;
                this.kracenizp12.Visible = false;

                this.lzp1text.Visible = false;
                this.lzp6text.Visible = false;
                this.lzp12text.Visible = false;

                this.lzpJidlo.Visible = false;
                this.jidlozp03.Visible = false;
                this.lzp03.Visible = false;

                groupBox2.Visible = true;
            }
        }

        private void RulesForAuto()
        {
            // With no selection the group keeps its current visibility.
            if (this.comboProstredek.SelectedIndex != -1)
            {
                // The selected value is read through the form filler, not the selection index.
                // Codes 5 to 9 inclusive show groupAuto; for example, 4 and 10 hide it.
                int prostredek = Convert.ToInt32(_filler.ControlValue("comboProstredek"));

                if ((prostredek > 4) && (prostredek < 10))
                {
                    groupAuto.Visible = true;
                }
                else
                {
                    groupAuto.Visible = false;
                }
            }
        }
    }
}
