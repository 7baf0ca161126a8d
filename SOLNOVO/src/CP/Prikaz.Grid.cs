/*
 * Fills three read-only grids on the payment-order form from query results and per-record values.
 * RowZalohy lays one record into gridZalohy across two rows, or only updates its id. GridVydaje
 * runs "cp_vydaje" and GridPrubeh runs "cp_prubehcesty", each with the _prikaz field as the only
 * parameter, and reads the result through an XPathNodeIterator and the Value* helpers. GridVydaje
 * gives each record one row under a single header row. GridPrubeh gives each record two rows under
 * a two-row header and hands the cell work to RowPrubeh. All cells share the form's lworkModel,
 * rworkModel and visualColHeader visual models.
 */
using DR = SG2005.Cells.Real;
using SG = SG2005;
using System.Xml.XPath;
using SG2005.Cells;
using SG2005.VisualModels;

namespace SOLNOVO.CP
{
    public partial class Prikaz : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes one record into rows r and r+1, so the grid must already have at least r+2 rows
        /// and 8 columns. When create is false, only the Tag of cell (r,0) is set to id and every
        /// other argument is ignored, so that cell must already exist from an earlier create call.
        /// Every created cell holds its value typed as string and has editing turned off.
        /// </summary>
        private void RowZalohy(int r, bool create, object id, object castka, object mena, object kurs, object zakolik, object kc, object zpusob, object druh, object ucel, object datum, object doklad)
        {
            if (create)
            {
                // The amount starts the record; the cells in columns 0, 1, 3, 4, 6 and 7 each span
                // both rows.
                this.gridZalohy[r, 0] = new DR.Cell(castka, typeof(string));
                ((ICellVirtual)gridZalohy[r, 0]).VisualModel = this.rworkModel;
                ((ICellVirtual)gridZalohy[r, 0]).DataModel.EnableEdit = false;
                // With RowSpan 2 the cell also covers row r+1, so no cell is written at (r+1,0),
                // and the same holds for the other spanned columns.
                gridZalohy[r, 0].RowSpan = 2;
                // The record id is kept on the first cell's Tag, the same place the non-create
                // branch updates, so code reading the id back looks only at column r,0.
                gridZalohy[r, 0].Tag = id;
                this.gridZalohy[r, 1] = new DR.Cell(mena, typeof(string));
                ((ICellVirtual)gridZalohy[r, 1]).VisualModel = this.lworkModel;
                ((ICellVirtual)gridZalohy[r, 1]).DataModel.EnableEdit = false;
                gridZalohy[r, 1].RowSpan = 2;
                this.gridZalohy[r, 2] = new DR.Cell(kurs, typeof(string));
                ((ICellVirtual)gridZalohy[r, 2]).VisualModel = this.rworkModel;
                ((ICellVirtual)gridZalohy[r, 2]).DataModel.EnableEdit = false;
                // Column 2 is split instead of spanned: kurs goes in the upper row and zakolik in
                // the lower row of the record.
                this.gridZalohy[r + 1, 2] = new DR.Cell(zakolik, typeof(string));
                ((ICellVirtual)gridZalohy[r + 1, 2]).VisualModel = this.rworkModel;
                ((ICellVirtual)gridZalohy[r + 1, 2]).DataModel.EnableEdit = false;
                this.gridZalohy[r, 3] = new DR.Cell(kc, typeof(string));
                ((ICellVirtual)gridZalohy[r, 3]).VisualModel = this.rworkModel;
                ((ICellVirtual)gridZalohy[r, 3]).DataModel.EnableEdit = false;
                gridZalohy[r, 3].RowSpan = 2;
                this.gridZalohy[r, 4] = new DR.Cell(ucel, typeof(string));
                ((ICellVirtual)gridZalohy[r, 4]).VisualModel = this.lworkModel;
                ((ICellVirtual)gridZalohy[r, 4]).DataModel.EnableEdit = false;
                gridZalohy[r, 4].RowSpan = 2;
                this.gridZalohy[r, 5] = new DR.Cell(zpusob, typeof(string));
                ((ICellVirtual)gridZalohy[r, 5]).VisualModel = this.lworkModel;
                ((ICellVirtual)gridZalohy[r, 5]).DataModel.EnableEdit = false;
                // Column 5 is also split: zpusob goes in the upper row and druh in the lower one,
                // matching the two-value layout of column 2.
                this.gridZalohy[r + 1, 5] = new DR.Cell(druh, typeof(string));
                ((ICellVirtual)gridZalohy[r + 1, 5]).VisualModel = this.lworkModel;
                ((ICellVirtual)gridZalohy[r + 1, 5]).DataModel.EnableEdit = false;
                this.gridZalohy[r, 6] = new DR.Cell(datum, typeof(string));
                ((ICellVirtual)gridZalohy[r, 6]).VisualModel = this.rworkModel;
                ((ICellVirtual)gridZalohy[r, 6]).DataModel.EnableEdit = false;
                gridZalohy[r, 6].RowSpan = 2;
                this.gridZalohy[r, 7] = new DR.Cell(doklad, typeof(string));
                ((ICellVirtual)gridZalohy[r, 7]).VisualModel = this.lworkModel;
                ((ICellVirtual)gridZalohy[r, 7]).DataModel.EnableEdit = false;
                gridZalohy[r, 7].RowSpan = 2;
            }
            else gridZalohy[r, 0].Tag = id;
        }

        /// <summary>
        /// Rebuilds gridVydaje from scratch on each call: it sizes the grid from the query result,
        /// writes six fixed headers, and then fills one read-only row per returned /row node.
        /// </summary>
        private void GridVydaje()
        {
            gridVydaje.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // Each /row node the query returns becomes one data row, and its child values are read
            // by name through ValueString.
            XPathNodeIterator iterator = Execution.Sql.ExecToXPathIterator("cp_vydaje", "/row", new object[] { _prikaz });
            // There is one header row plus one row per node; for example, 3 nodes give rows = 4,
            // and an empty result leaves only the header.
            int rows = iterator.Count + 1;

            // Resizing to 1×1 before the target size means a reload first cuts the grid down to a
            // single cell, so rows from an earlier call are not carried into the new size.
            gridVydaje.Redim(1, 1);
            gridVydaje.Redim(rows, 6);
            // The header row is fixed and stays in place when the grid scrolls.
            gridVydaje.FixedRows = 1;

            gridVydaje[0, 0] = new DR.ColumnHeader((object)"Měna", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridVydaje.Columns[0].Width = 40;

            gridVydaje[0, 1] = new DR.ColumnHeader((object)"Jízdné a místní přeprava", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridVydaje.Columns[1].Width = 140;

            gridVydaje[0, 2] = new DR.ColumnHeader((object)"Nocležné", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridVydaje.Columns[2].Width = 110;

            gridVydaje[0, 3] = new DR.ColumnHeader((object)"Nutné vedlejší výdaje do nákladů", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridVydaje.Columns[3].Width = 170;

            gridVydaje[0, 4] = new DR.ColumnHeader((object)"Nutné vedlejší výdaje ze zisku", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridVydaje.Columns[4].Width = 170;

            gridVydaje[0, 5] = new DR.ColumnHeader((object)"Celkem", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridVydaje.Columns[5].Width = 110;

            gridVydaje.Rows[0].Height = 20;

            // The row count comes from iterator.Count, and MoveNext guards each fill. If the
            // iterator yields fewer nodes than counted, the remaining rows stay empty but still
            // get their height.
            for (int i = 1; i < gridVydaje.RowsCount; i++)
            {
                if (iterator.MoveNext())
                {
                    // The currency column uses lworkModel, while the five amount columns use
                    // rworkModel, the same split RowZalohy uses between text and numbers.
                    gridVydaje[i, 0] = new DR.Cell(ValueString(iterator, "mena"), typeof(string));
                    ((ICellVirtual)gridVydaje[i, 0]).VisualModel = this.lworkModel;
                    ((ICellVirtual)gridVydaje[i, 0]).DataModel.EnableEdit = false;
                    gridVydaje[i, 1] = new DR.Cell(ValueString(iterator, "jizdne"), typeof(string));
                    ((ICellVirtual)gridVydaje[i, 1]).VisualModel = this.rworkModel;
                    ((ICellVirtual)gridVydaje[i, 1]).DataModel.EnableEdit = false;
                    gridVydaje[i, 2] = new DR.Cell(ValueString(iterator, "noclezne"), typeof(string));
                    ((ICellVirtual)gridVydaje[i, 2]).VisualModel = this.rworkModel;
                    ((ICellVirtual)gridVydaje[i, 2]).DataModel.EnableEdit = false;
                    gridVydaje[i, 3] = new DR.Cell(ValueString(iterator, "donakladu"), typeof(string));
                    ((ICellVirtual)gridVydaje[i, 3]).VisualModel = this.rworkModel;
                    ((ICellVirtual)gridVydaje[i, 3]).DataModel.EnableEdit = false;
                    gridVydaje[i, 4] = new DR.Cell(ValueString(iterator, "zezisku"), typeof(string));
                    ((ICellVirtual)gridVydaje[i, 4]).VisualModel = this.rworkModel;
                    ((ICellVirtual)gridVydaje[i, 4]).DataModel.EnableEdit = false;
                    gridVydaje[i, 5] = new DR.Cell(ValueString(iterator, "celkem"), typeof(string));
                    ((ICellVirtual)gridVydaje[i, 5]).VisualModel = this.rworkModel;
                    ((ICellVirtual)gridVydaje[i, 5]).DataModel.EnableEdit = false;
                }
                // The height is set outside the MoveNext branch, so every data row gets 20 whether
                // or not it was filled.
                gridVydaje.Rows[i].Height = 20;
            }

        }

        /// <summary>
        /// Rebuilds gridPrubeh with a two-row header and two grid rows per record; the cells of
        /// each record are created by RowPrubeh rather than here.
        /// </summary>
        private void GridPrubeh()
        {
            gridPrubeh.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            XPathNodeIterator iterator = Execution.Sql.ExecToXPathIterator("cp_prubehcesty", "/*", new object[] { _prikaz });
            // The count covers two header rows plus two rows per record; for example, 3 records
            // give (3+1)*2 = 8 rows, and an empty result gives 2.
            int rows = (iterator.Count + 1) * 2;

            gridPrubeh.Redim(1, 1);
            gridPrubeh.Redim(rows, 13);
            // Both header rows are fixed, because several headers below are split across them.
            gridPrubeh.FixedRows = 2;

            gridPrubeh[0, 0] = new DR.ColumnHeader((object)"Datum", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            // Spanning both header rows marks a column whose value fills both rows of a record.
            // Columns 1 to 3 instead get one header per row, pairing Odjezd/Příjezd, hod./hod. and
            // Země/Měna.
            gridPrubeh[0, 0].RowSpan = 2;
            gridPrubeh.Columns[0].Width = 40;

            gridPrubeh[0, 1] = new DR.ColumnHeader((object)"Odjezd", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridPrubeh[1, 1] = new DR.ColumnHeader((object)"Příjezd", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            // Column 1 and column 3 share the width field _w1, and column 2 uses _w2; these are
            // form fields, not fixed numbers like the other columns.
            gridPrubeh.Columns[1].Width = _w1;

            gridPrubeh[0, 2] = new DR.ColumnHeader((object)"hod.", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridPrubeh[1, 2] = new DR.ColumnHeader((object)"hod.", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridPrubeh.Columns[2].Width = _w2;

            gridPrubeh[0, 3] = new DR.ColumnHeader((object)"Země", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridPrubeh[1, 3] = new DR.ColumnHeader((object)"Měna", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridPrubeh.Columns[3].Width = _w1;

            gridPrubeh[0, 4] = new DR.ColumnHeader((object)"Použitý dopr. prostř.", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridPrubeh[0, 4].RowSpan = 2;
            gridPrubeh.Columns[4].Width = 60;

            gridPrubeh[0, 5] = new DR.ColumnHeader((object)"Počet uj. km", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridPrubeh[0, 5].RowSpan = 2;
            gridPrubeh.Columns[5].Width = 50;

            gridPrubeh[0, 6] = new DR.ColumnHeader((object)"Cena za litr PH", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridPrubeh[0, 6].RowSpan = 2;
            gridPrubeh.Columns[6].Width = 60;

            gridPrubeh[0, 7] = new DR.ColumnHeader((object)"Jízdné a míst. přepr.", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridPrubeh[0, 7].RowSpan = 2;
            gridPrubeh.Columns[7].Width = 60;

            gridPrubeh[0, 8] = new DR.ColumnHeader((object)"Krác. strav.", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridPrubeh[0, 8].RowSpan = 2;
            gridPrubeh.Columns[8].Width = 40;

            gridPrubeh[0, 9] = new DR.ColumnHeader((object)"Kapesné % strav.", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridPrubeh[0, 9].RowSpan = 2;
            gridPrubeh.Columns[9].Width = 50;

            gridPrubeh[0, 10] = new DR.ColumnHeader((object)"Nocležné", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridPrubeh[0, 10].RowSpan = 2;
            gridPrubeh.Columns[10].Width = 60;

            gridPrubeh[0, 11] = new DR.ColumnHeader((object)"Vedl. výdaje do nákladů", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridPrubeh[0, 11].RowSpan = 2;
            gridPrubeh.Columns[11].Width = 60;

            gridPrubeh[0, 12] = new DR.ColumnHeader((object)"Vedl. výdaje ze zisku", this.visualColHeader, SG.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridPrubeh[0, 12].RowSpan = 2;
            gridPrubeh.Columns[12].Width = 60;

            gridPrubeh.Rows[0].Height = 20;
            gridPrubeh.Rows[1].Height = 20;

            // Data starts at row 2, after the two header rows, and r steps by 2 so each record
            // owns rows r and r+1, the pair RowPrubeh fills.
            for (int r = 2; r < gridPrubeh.RowsCount; r += 2)
            {
                if (iterator.MoveNext())
                {
                    // The arguments are positional and must stay in the same order as RowPrubeh's
                    // parameters. The field names are case-sensitive XPath names as the query
                    // returns them, for example "Odjezd" and "casod". create is always true here,
                    // so each call builds new cells.
                    RowPrubeh(
                        r, true,
                        ValueInt(iterator, "radek_id"),
                        ValueString(iterator, "datum"),
                        ValueString(iterator, "Odjezd"),
                        ValueString(iterator, "Prijezd"),
                        ValueDateTime(iterator, "casod"),
                        ValueDateTime(iterator, "casdo"),
                        ValueComboInt(iterator, "DoprProstr"),
                        ValueInt(iterator, "auto_id"),
                        ValueInt(iterator, "Km"),
                        ValueDouble(iterator, "Jizdne"),
                        ValueDouble(iterator, "kraceni"),
                        ValueDouble(iterator, "Stravne"),
                        ValueDouble(iterator, "Noclezne"),
                        ValueDouble(iterator, "VedlVydaje"),
                        ValueComboInt(iterator, "zeme_id"),
                        ValueComboInt0(iterator, "cenamena"),
                        ValueDouble(iterator, "cena"),
                        ValueDouble(iterator, "nahrada"),
                        ValueDouble(iterator, "nahrada_ph"),
                        ValueComboInt0(iterator, "mena_id"),
                        ValueString(iterator, "mena"),
                        ValueComboInt0(iterator, "jizdnemena"),
                        ValueDouble(iterator, "kapesneproc"),
                        ValueComboInt0(iterator, "nocleznemena"),
                        ValueComboInt0(iterator, "vedlvydajemena"),
                        ValueComboInt0(iterator, "vydajeziskmena"),
                        ValueDouble(iterator, "vydajezisk"));
                }
                // Both rows of the record get height 22, set outside the MoveNext branch, so
                // unfilled row pairs keep the same spacing as filled ones.
                gridPrubeh.Rows[r].Height = 22;
                gridPrubeh.Rows[r + 1].Height = 22;
            }
        }
    }
}
