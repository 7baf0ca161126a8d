/*
 * Lays out and refreshes two grids on the form: an editable grid where each journey entry takes a
 * pair of rows, and a claims grid built from stored data. RowPrubeh either creates a pair's cells
 * with their editors or only rewrites their values. OnEditEndPrubeh reads the whole pair back in
 * the same column order, may ask for a vehicle, and saves the pair through the "cpz_radekupdate"
 * command. It then rebuilds both grids and the dependent totals, returning focus to the cell
 * recorded by OnFocusEnterPrubeh. GridNaroky sizes the claims grid from the entry and currency
 * counts, writes its headers, then fills entry rows and one total row per currency.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;

namespace SOLNOVO.CP
{
    public partial class Prikaz : System.Windows.Forms.Form
    {
        #region Private inicializace Gridu Prubeh
        /// <summary>
        /// Fills the row pair r and r+1 for one entry, with r as the upper row. When create is true
        /// it builds every cell with its editor, visual model and the shared prubehBehavior.
        /// Otherwise it only overwrites values and tags in cells that already exist. The resulting
        /// columns are: 0 date header, 1 departure/arrival, 2 times, 3 country/currency name, 4
        /// transport, 5 distance, 6 price/currency, 7 fare/currency, 8 and 9 percentages, 10 and 11
        /// amount/currency pairs, 12 amount/currency.
        /// </summary>
        private void RowPrubeh(int r, bool create,
            object id,
            object datum,
            object odjezd, object prijezd, object casod, object casdo,
            object prostredek, object auto, object delka, 
            object jizdne, object kraceni, object stravne, object noclezne, object vydaje,
            object zeme, object cenamena, object cena, object nahrada, object nahradaPH, object mena, object menanazev, object jizdnemena, object kapesne, object nocmena, object vydajemena, object ziskmena, object vydajezisk)
        {
            // ci walks the columns left to right, and each ci++ moves to the next column. The
            // index positions produced here are the ones the else branch and OnEditEndPrubeh
            // address directly.
            int ci = 0;

            if (create)
            {
                // The header shows the date and spans both rows. Its Tag carries the entry id that
                // OnEditEndPrubeh sends back as the last parameter of the update.
                gridPrubeh[r, ci] = new SG2005.Cells.Real.RowHeader(datum);
                gridPrubeh[r, ci].VisualModel = this.modelRowHeader;
                gridPrubeh[r, ci].RowSpan = 2;
                gridPrubeh[r, ci].Tag = id;
                ci++;
                gridPrubeh[r, ci] = new SG2005.Cells.Real.Cell(odjezd, typeof(string));
                gridPrubeh[r, ci].VisualModel = this.lworkModel;
                gridPrubeh[r, ci].DataModel.EnableEdit = true;
                gridPrubeh[r, ci].DataModel.EditableMode = SG2005.EditableMode.Default;
                gridPrubeh[r, ci].Behaviors.Add(this.prubehBehavior);
                gridPrubeh[r + 1, ci] = new SG2005.Cells.Real.Cell(prijezd, typeof(string));
                gridPrubeh[r + 1, ci].VisualModel = this.lworkModel;
                gridPrubeh[r + 1, ci].DataModel.EnableEdit = true;
                gridPrubeh[r + 1, ci].DataModel.EditableMode = SG2005.EditableMode.Default;
                gridPrubeh[r + 1, ci].Behaviors.Add(this.prubehBehavior);
                ci++;
                // Both time cells get their own EditorTime instance. The other columns share one
                // editor object per kind across all rows.
                gridPrubeh[r, ci] = new SG2005.Cells.Real.Cell(casod);
                gridPrubeh[r, ci].DataModel = new SG2005.DataModels.EditorTime();
                gridPrubeh[r, ci].VisualModel = this.workModel;
                gridPrubeh[r, ci].Behaviors.Add(this.prubehBehavior);
                gridPrubeh[r, ci].DataModel.EditableMode = SG2005.EditableMode.Default;
                gridPrubeh[r + 1, ci] = new SG2005.Cells.Real.Cell(casdo);
                gridPrubeh[r + 1, ci].DataModel = new SG2005.DataModels.EditorTime();
                gridPrubeh[r + 1, ci].VisualModel = this.workModel;
                gridPrubeh[r + 1, ci].DataModel.EditableMode = SG2005.EditableMode.Default;
                gridPrubeh[r + 1, ci].Behaviors.Add(this.prubehBehavior);
                ci++;
                // AllowStringConversion is turned off on every lookup editor cell (country,
                // transport, currencies), so those cells take the editor's item values rather than
                // converting typed text.
                gridPrubeh[r, ci] = new SG2005.Cells.Real.Cell(zeme);
                gridPrubeh[r, ci].DataModel = this.editorZeme;
                gridPrubeh[r, ci].DataModel.AllowStringConversion = false;
                gridPrubeh[r, ci].VisualModel = this.lworkModel;
                gridPrubeh[r, ci].Behaviors.Add(this.prubehBehavior);
                // The currency name under the country is display-only. OnEditEndPrubeh never reads
                // it, so it is not part of the saved data.
                gridPrubeh[r + 1, ci] = new SG2005.Cells.Real.Cell(menanazev, typeof(string));
                gridPrubeh[r + 1, ci].VisualModel = this.lworkModel;
                gridPrubeh[r + 1, ci].DataModel.EnableEdit = false;
                ci++;
                // The transport cell spans both rows. Its Tag keeps the vehicle id (auto), which
                // the edit handler may replace.
                gridPrubeh[r, ci] = new SG2005.Cells.Real.Cell(prostredek);
                gridPrubeh[r, ci].DataModel = this.editorProstredky;
                gridPrubeh[r, ci].DataModel.AllowStringConversion = false;
                gridPrubeh[r, ci].VisualModel = this.lworkModel;
                gridPrubeh[r, ci].RowSpan = 2;
                gridPrubeh[r, ci].Behaviors.Add(this.prubehBehavior);
                gridPrubeh[r, ci].Tag = auto;
                // Records the transport column index (4 with the current order). OnEditEndPrubeh
                // compares the edited column against it to decide whether to offer a vehicle
                // choice.
                _prostredekPrubeh = ci;
                ci++;
                // The distance uses the numeric editor passed in the constructor and spans both
                // rows, so it has no lower-row cell.
                gridPrubeh[r, ci] = new SG2005.Cells.Real.Cell(delka, this.numEditor);
                gridPrubeh[r, ci].VisualModel = this.rworkModel;
                gridPrubeh[r, ci].RowSpan = 2;
                gridPrubeh[r, ci].Behaviors.Add(this.prubehBehavior);
                ci++;
                gridPrubeh[r, ci] = new SG2005.Cells.Real.Cell(cena);
                gridPrubeh[r, ci].VisualModel = this.rworkModel;
                gridPrubeh[r, ci].DataModel = this.doubleEditor;
                gridPrubeh[r, ci].DataModel.EnableEdit = true;
                gridPrubeh[r, ci].Behaviors.Add(this.prubehBehavior);
                gridPrubeh[r + 1, ci] = new SG2005.Cells.Real.Cell(cenamena);
                gridPrubeh[r + 1, ci].DataModel = this.editorMeny;
                gridPrubeh[r + 1, ci].DataModel.AllowStringConversion = false;
                gridPrubeh[r + 1, ci].VisualModel = this.rworkModel;
                gridPrubeh[r + 1, ci].Behaviors.Add(this.prubehBehavior);
                ci++;
                gridPrubeh[r, ci] = new SG2005.Cells.Real.Cell(jizdne);
                gridPrubeh[r, ci].VisualModel = this.rworkModel;
                gridPrubeh[r, ci].DataModel = this.doubleEditor;
                gridPrubeh[r, ci].DataModel.EnableEdit = true;
                gridPrubeh[r, ci].Behaviors.Add(this.prubehBehavior);
                gridPrubeh[r + 1, ci] = new SG2005.Cells.Real.Cell(jizdnemena);
                gridPrubeh[r + 1, ci].DataModel = this.editorMeny;
                gridPrubeh[r + 1, ci].DataModel.AllowStringConversion = false;
                gridPrubeh[r + 1, ci].VisualModel = this.rworkModel;
                gridPrubeh[r + 1, ci].Behaviors.Add(this.prubehBehavior);
                ci++;
                // Both percentage columns span two rows and share percentEditor. The edit handler
                // reads only their upper cell.
                gridPrubeh[r, ci] = new SG2005.Cells.Real.Cell(kraceni);
                gridPrubeh[r, ci].VisualModel = this.rworkModel;
                gridPrubeh[r, ci].DataModel = this.percentEditor;
                gridPrubeh[r, ci].RowSpan = 2;
                gridPrubeh[r, ci].Behaviors.Add(this.prubehBehavior);
                ci++;
                gridPrubeh[r, ci] = new SG2005.Cells.Real.Cell(kapesne);
                gridPrubeh[r, ci].VisualModel = this.rworkModel;
                gridPrubeh[r, ci].DataModel = this.percentEditor;
                gridPrubeh[r, ci].RowSpan = 2;
                gridPrubeh[r, ci].Behaviors.Add(this.prubehBehavior);
                ci++;
                gridPrubeh[r, ci] = new SG2005.Cells.Real.Cell(noclezne);
                gridPrubeh[r, ci].VisualModel = this.rworkModel;
                gridPrubeh[r, ci].DataModel = this.doubleEditor;
                gridPrubeh[r, ci].Behaviors.Add(this.prubehBehavior);
                gridPrubeh[r + 1, ci] = new SG2005.Cells.Real.Cell(nocmena);
                gridPrubeh[r + 1, ci].DataModel = this.editorMeny;
                gridPrubeh[r + 1, ci].DataModel.AllowStringConversion = false;
                gridPrubeh[r + 1, ci].VisualModel = this.rworkModel;
                gridPrubeh[r + 1, ci].Behaviors.Add(this.prubehBehavior);
                ci++;
                gridPrubeh[r, ci] = new SG2005.Cells.Real.Cell(vydaje);
                gridPrubeh[r, ci].VisualModel = this.rworkModel;
                gridPrubeh[r, ci].DataModel = this.doubleEditor;
                gridPrubeh[r, ci].Behaviors.Add(this.prubehBehavior);
                gridPrubeh[r + 1, ci] = new SG2005.Cells.Real.Cell(vydajemena);
                gridPrubeh[r + 1, ci].DataModel = this.editorMeny;
                gridPrubeh[r + 1, ci].DataModel.AllowStringConversion = false;
                gridPrubeh[r + 1, ci].VisualModel = this.rworkModel;
                gridPrubeh[r + 1, ci].Behaviors.Add(this.prubehBehavior);
                ci++;
                gridPrubeh[r, ci] = new SG2005.Cells.Real.Cell(vydajezisk);
                gridPrubeh[r, ci].VisualModel = this.rworkModel;
                gridPrubeh[r, ci].DataModel = this.doubleEditor;
                gridPrubeh[r, ci].Behaviors.Add(this.prubehBehavior);
                gridPrubeh[r + 1, ci] = new SG2005.Cells.Real.Cell(ziskmena);
                gridPrubeh[r + 1, ci].DataModel = this.editorMeny;
                gridPrubeh[r + 1, ci].DataModel.AllowStringConversion = false;
                gridPrubeh[r + 1, ci].VisualModel = this.rworkModel;
                gridPrubeh[r + 1, ci].Behaviors.Add(this.prubehBehavior);
            }
            else
            {
                // The update path writes by fixed column numbers that mirror the create order
                // above. Inserting or moving a column means changing both branches and
                // OnEditEndPrubeh. The header's displayed date is set only when the cells are
                // created; here only its Tag changes.
                gridPrubeh[r, 0].Tag = id;
                gridPrubeh[r, 1].Value = odjezd;
                gridPrubeh[r + 1, 1].Value = prijezd;
                gridPrubeh[r, 2].Value = casod;
                gridPrubeh[r + 1, 2].Value = casdo;
                gridPrubeh[r, 3].Value = zeme;
                gridPrubeh[r + 1, 3].Value = menanazev;
                gridPrubeh[r, 4].Value = prostredek;
                gridPrubeh[r, 4].Tag = auto;
                gridPrubeh[r, 5].Value = delka;
                gridPrubeh[r, 6].Value = cena;
                gridPrubeh[r + 1, 6].Value = cenamena;
                gridPrubeh[r, 7].Value = jizdne;
                gridPrubeh[r + 1, 7].Value = jizdnemena;
                gridPrubeh[r, 8].Value = kraceni;
                gridPrubeh[r, 9].Value = kapesne;
                gridPrubeh[r, 10].Value = noclezne;
                gridPrubeh[r + 1, 10].Value = nocmena;
                gridPrubeh[r, 11].Value = vydaje;
                gridPrubeh[r + 1, 11].Value = vydajemena;
                gridPrubeh[r, 12].Value = vydajezisk;
                gridPrubeh[r + 1, 12].Value = ziskmena;
            }
        }

        /// <summary>
        /// Runs when a cell edit ends. It gathers the whole row pair, saves it, and refreshes
        /// everything that depends on it.
        /// </summary>
        private void OnEditEndPrubeh(object sender, SG2005.PositionCancelEventArgs e)
        {
            // The mask clears the lowest bit, mapping either row of a pair to its upper row (row 5
            // becomes 4, row 4 stays 4). This relies on every pair starting on an even row index.
            int r = e.Position.Row & 268435454;
            int ci = 0;
            // Values are read in the same column order RowPrubeh builds. Tags carry the id (column
            // 0) and the vehicle id (column 4).
            object _id = gridPrubeh[r, ci].Tag; ci++;

            object _odjezd = gridPrubeh[r, ci].Value;
            object _prijezd = gridPrubeh[r + 1, ci].Value; ci++;

            object _casod = gridPrubeh[r, ci].Value;
            object _casdo = gridPrubeh[r + 1, ci].Value; ci++;

            object _zeme = gridPrubeh[r, ci].Value; ci++;

            object _prostredek = gridPrubeh[r, ci].Value;
            object _auto = gridPrubeh[r, ci].Tag; ci++;
            object _delka = gridPrubeh[r, ci].Value; ci++;

            object _cena = gridPrubeh[r, ci].Value;
            object _cena_mena = gridPrubeh[r + 1, ci].Value; ci++;

            object _jizdne = gridPrubeh[r, ci].Value;
            object _jizdne_mena = gridPrubeh[r + 1, ci].Value; ci++;

            object _kraceni = gridPrubeh[r, ci].Value; ci++;
            object _kapesne_proc = gridPrubeh[r, ci].Value; ci++;

            object _noclezne = gridPrubeh[r, ci].Value;
            object _noclezne_mena = gridPrubeh[r + 1, ci].Value; ci++;

            object _vydaje = gridPrubeh[r, ci].Value;
            object _vydaje_mena = gridPrubeh[r + 1, ci].Value; ci++;

            object _vydajezisk = gridPrubeh[r, ci].Value;
            object _ziskmena = gridPrubeh[r + 1, ci].Value;

            // Convert.ToInt32 turns a null transport value into 0, which skips the vehicle prompt
            // below. A value that is not numeric would throw here before anything is saved.
            int prostr = System.Convert.ToInt32(_prostredek);
            // The vehicle dialog opens only when the transport column itself was edited and its
            // code is 5 to 9. Edits to other columns keep the stored vehicle id from the Tag.
            if (e.Position.Column == _prostredekPrubeh && prostr > 4 && prostr < 10)
            {
                VolbaAuta va = new VolbaAuta(_firma, prostr);
                int auto = va.ShowForm();
                // A dialog result of 0 clears the vehicle, so the update receives null instead of
                // keeping the previous id.
                if (auto != 0)
                {
                    _auto = auto;
                }
                else
                {
                    _auto = null;
                }
            }

            // Parameters are passed positionally, with the entry id last. Their order must match
            // what the "cpz_radekupdate" command expects.
            Execution.Sql.Execute("cpz_radekupdate", 0,
            _odjezd, _prijezd, _casod, _casdo, _zeme,
            _prostredek, _auto, _delka,
            _cena, _cena_mena,
            _jizdne, _jizdne_mena, _kraceni, _kapesne_proc,
            _noclezne, _noclezne_mena, _vydaje, _vydaje_mena, _vydajezisk, _ziskmena,
            _id
            );
            
            // The grid is rebuilt from stored data after the save. Focus is then restored to the
            // position saved by OnFocusEnterPrubeh. The claims grid, its totals and the advance
            // settlement are recomputed after that, so they reflect the saved row.
            GridPrubeh();
            gridPrubeh[_rPrubeh, _cPrubeh].Focus();
            GridNaroky();
            CelkemNaroky();
            VyuctovaniZaloh();
        }

        /// <summary>
        /// Remembers the row and column of the last focused cell. OnEditEndPrubeh uses them to put
        /// focus back after the rebuild, which recreates the cells.
        /// </summary>
        public void OnFocusEnterPrubeh(object sender, SG2005.PositionCancelEventArgs e)
        {
            _rPrubeh = e.Position.Row;
            _cPrubeh = e.Position.Column;
        }
        #endregion

        #region Private inicializace Gridu Nároky
        /// <summary>
        /// Rebuilds the claims grid from scratch: two header rows, two rows per stored entry, and
        /// one total row per currency. There are 16 fixed columns plus one total column per
        /// currency.
        /// </summary>
        private void GridNaroky()
        {
            this.gridNaroky.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // Loads the currency list first, because its count sets both the extra total columns
            // and the extra total rows.
            XPathNodeIterator iterator = Execution.Sql.ExecToXPathIterator("cp_menycount", "/meny", _prikaz);
            _seznam.Load(iterator);

            XPathNodeIterator it = Execution.Sql.ExecToXPathIterator("cp_prubehcesty", "/*", _prikaz);
            // Example: 3 entries and 2 currencies give (3 + 1) * 2 + 2 = 10 rows. Rows 0–1 are
            // headers, 2–7 hold the three entry pairs, and 8–9 are the currency totals. The +1
            // accounts for the header pair.
            int ir = (it.Count + 1) * 2 + _seznam.Count;

            // Shrinking to one cell before resizing drops the rows and columns of an earlier
            // build, so a rerun after an edit starts from fresh cells.
            this.gridNaroky.Redim(1, 1);
            this.gridNaroky.Redim(ir, 16 + _seznam.Count);
            // Both header rows stay fixed while the data scrolls.
            this.gridNaroky.FixedRows = 2;

            // Single-line headers span both header rows. Columns 1–3 instead get a separate header
            // in each row, matching the upper and lower values of an entry pair.
            gridNaroky[0, 0] = new SG2005.Cells.Real.ColumnHeader("Datum", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[0, 0].RowSpan = 2;
            this.gridNaroky.Columns[0].Width = 40;
            gridNaroky[0, 1] = new SG2005.Cells.Real.ColumnHeader("Odjezd", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[1, 1] = new SG2005.Cells.Real.ColumnHeader("Příjezd", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            this.gridNaroky.Columns[1].Width = _w1;
            gridNaroky[0, 2] = new SG2005.Cells.Real.ColumnHeader("hod.", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[1, 2] = new SG2005.Cells.Real.ColumnHeader("hod.", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            this.gridNaroky.Columns[2].Width = _w2;
            gridNaroky[0, 3] = new SG2005.Cells.Real.ColumnHeader("Země", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[1, 3] = new SG2005.Cells.Real.ColumnHeader("Měna", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            this.gridNaroky.Columns[3].Width = _w1;
            gridNaroky[0, 4] = new SG2005.Cells.Real.ColumnHeader("Použitý dopr. prostř.", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[0, 4].RowSpan = 2;
            this.gridNaroky.Columns[4].Width = 60;
            gridNaroky[0, 5] = new SG2005.Cells.Real.ColumnHeader("Počet uj. km", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[0, 5].RowSpan = 2;
            this.gridNaroky.Columns[5].Width = 50;
            gridNaroky[0, 6] = new SG2005.Cells.Real.ColumnHeader("Základní náhrada", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[0, 6].RowSpan = 2;
            this.gridNaroky.Columns[6].Width = 68;
            gridNaroky[0, 7] = new SG2005.Cells.Real.ColumnHeader("Náhrada za PH", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[0, 7].RowSpan = 2;
            this.gridNaroky.Columns[7].Width = 68;
            gridNaroky[0, 8] = new SG2005.Cells.Real.ColumnHeader("Jízdné a míst. přepr.", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[0, 8].RowSpan = 2;
            this.gridNaroky.Columns[8].Width = 60;
            gridNaroky[0, 9] = new SG2005.Cells.Real.ColumnHeader("Krác. strav.", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[0, 9].RowSpan = 2;
            this.gridNaroky.Columns[9].Width = 40;
            gridNaroky[0, 10] = new SG2005.Cells.Real.ColumnHeader("Stravné", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[0, 10].RowSpan = 2;
            this.gridNaroky.Columns[10].Width = 60;
            gridNaroky[0, 11] = new SG2005.Cells.Real.ColumnHeader("Kapesné % strav.", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[0, 11].RowSpan = 2;
            this.gridNaroky.Columns[11].Width = 50;
            gridNaroky[0, 12] = new SG2005.Cells.Real.ColumnHeader("Kapesné", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[0, 12].RowSpan = 2;
            this.gridNaroky.Columns[12].Width = 60;
            gridNaroky[0, 13] = new SG2005.Cells.Real.ColumnHeader("Nocležné", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[0, 13].RowSpan = 2;
            this.gridNaroky.Columns[13].Width = 60;
            gridNaroky[0, 14] = new SG2005.Cells.Real.ColumnHeader("Vedl. výdaje do nákladů", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[0, 14].RowSpan = 2;
            this.gridNaroky.Columns[14].Width = 60;
            gridNaroky[0, 15] = new SG2005.Cells.Real.ColumnHeader("Vedl. výdaje ze zisku", this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridNaroky[0, 15].RowSpan = 2;
            this.gridNaroky.Columns[15].Width = 60;

            // Per-currency total columns start right after the 16 fixed ones, in the order of the
            // loaded currency list.
            int ci = 16;
            for (int i = 0; i < _seznam.Count; i++)
            {
                gridNaroky[0, ci] = new SG2005.Cells.Real.ColumnHeader("Celkem " + _seznam.Name(i), this.visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
                gridNaroky[0, ci].RowSpan = 2;
                this.gridNaroky.Columns[ci].Width = 60;
                ci++;
            }

            this.gridNaroky.Rows[0].Height = 20;
            this.gridNaroky.Rows[1].Height = 20;
            // r is declared outside the loop because its final value is the first total row used
            // below.
            int r = 2;
            // The bound stops before the currency total rows. In the 10-row example with 2
            // currencies, r takes 2, 4 and 6, and ends at 8.
            for (; r < this.gridNaroky.RowsCount - _seznam.Count; r += 2)
            {
                // If the iterator runs out early, the pair stays empty but still gets its row
                // heights.
                if (it.MoveNext())
                {
                    RowNarok(r, true, ValueInt(it, "radek_id"), ValueString(it, "datum"), ValueString(it, "Odjezd"), ValueString(it, "Prijezd"),
                        ValueDateTime(it, "casod"), ValueDateTime(it, "casdo"), ValueComboInt(it, "DoprProstr"), ValueInt(it, "auto_id"),
                        ValueInt(it, "Km"), ValueInt(it, "kmnavic"),
                        ValueDouble(it, "Jizdne"), ValueDouble(it, "kraceni"), ValueDouble(it, "Stravne"), ValueDouble(it, "Noclezne"), ValueDouble(it, "VedlVydaje"),
                        ValueComboInt(it, "zeme_id"), ValueComboInt0(it, "cenamena"), ValueString(it, "cenalitr"), ValueDouble(it, "cena"),
                        ValueDouble(it, "nahrada"), ValueDouble(it, "nahrada_ph"),
                        ValueComboInt0(it, "mena_id"), ValueString(it, "mena"),
                        ValueComboInt0(it, "jizdnemena"), ValueDouble(it, "kapesneproc"), ValueComboInt0(it, "nocleznemena"),
                        ValueComboInt0(it, "vedlvydajemena"), ValueComboInt0(it, "vydajeziskmena"), ValueDouble(it, "vydajezisk"),
                        ValueString(it, "sazba"), ValueDouble(it, "kapesne"),
                        ValueString(it, "stravnemena"), ValueString(it, "kapesnemena")
                        );
                }
                this.gridNaroky.Rows[r].Height = 20;
                this.gridNaroky.Rows[r + 1].Height = 20;
            }
            // Each currency gets one total row directly after the entry rows. In the example these
            // are rows 8 and 9.
            for (int i = 0; i < _seznam.Count; i++)
            {
                NarokCelkem(i, r++);
            }
        }
        #endregion
    }
}
