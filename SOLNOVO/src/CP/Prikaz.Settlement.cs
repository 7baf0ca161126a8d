/*
 * Builds the three SG2005 grids on the Prikaz form and keeps them in step with the database:
 * grid3, where each record takes a pair of rows starting at row 2; the grid2 summary; and
 * gridZalohy. Rows are read as XPath iterators from stored procedures run through Execution.Sql
 * for _prikaz, and edits go back the same way. After an edit, OnEditEnded saves the record,
 * UpdateGridVyuctovani rewrites the existing row pairs in place, and Celkem refreshes the totals.
 * Adding or removing a record rebuilds grid3 through LoadGridVyuctovani instead. LoadGridPrikaz
 * must create grid2's cells before Celkem or OnEditZaloha write to them.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;
using SG2005;
using SG2005.Cells;
using SG2005.Cells.Real;
using SG2005.DataModels;
using RowHeader = SG2005.Cells.Real.RowHeader;
using ColumnHeader = SG2005.Cells.Real.ColumnHeader;

namespace SOLNOVO.CP
{
    public partial class Prikaz: Form
    {
        /// <summary>
        /// Writes one record into the row pair r and r+1 of grid3, where r is even and at least 2.
        /// With create true it builds every cell. With false it only replaces values and tags of
        /// cells made by an earlier create call, so it cannot add rows. The record id and the auto
        /// value are kept in Tag, not in visible cells.
        /// </summary>
        private void AddRow(int r, bool create, object id, object datum,
            object odjezd, object prijezd,
            object casod, object casdo, object prostredek, object auto,
            object delka, object jizdne, object kraceni, object stravne,
            object noclezne, object vydaje, object celkem,
            object sazba, object cena, object nahrada, object nahradaPH)
        {
            // An empty nahrada or nahradaPH also blanks the text shown beneath it (sazba or cena),
            // so the lower cell never shows a value without the amount above it.
            if (nahrada == null)
            {
                sazba = null;
            }
            if (nahradaPH == null)
            {
                cena = null;
            }
            if (create)
            {
                // Column 0 spans both rows and carries the record id in Tag. OnEditEnded and both
                // row buttons read the id back from the top row of the pair.
                grid3[r, 0] = new RowHeader(datum);
                grid3[r, 0].VisualModel = modelRowHeader;
                grid3[r, 0].RowSpan = 2;
                grid3[r, 0].Tag = id;

                // Column 1 is split across the pair: odjezd on the top row and prijezd on the
                // bottom. Both are editable strings that carry eventsBehavior.
                grid3[r, 1] = new Cell(odjezd, typeof(string));
                grid3[r, 1].VisualModel = lworkModel;
                grid3[r, 1].DataModel.EnableEdit = true;
                grid3[r, 1].DataModel.EditableMode = EditableMode.DoubleClick | EditableMode.F2Key | EditableMode.AnyKey;
                grid3[r, 1].Behaviors.Add(eventsBehavior);

                grid3[r + 1, 1] = new Cell(prijezd, typeof(string));
                grid3[r + 1, 1].VisualModel = lworkModel;
                grid3[r + 1, 1].DataModel.EnableEdit = true;
                grid3[r + 1, 1].DataModel.EditableMode = EditableMode.DoubleClick | EditableMode.F2Key | EditableMode.AnyKey;
                grid3[r + 1, 1].Behaviors.Add(eventsBehavior);

                // Column 2 likewise holds casod above casdo, and each cell gets its own EditorTime
                // instance.
                grid3[r, 2] = new Cell(casod);
                grid3[r, 2].DataModel = new EditorTime();
                grid3[r, 2].VisualModel = workModel;
                grid3[r, 2].Behaviors.Add(eventsBehavior);
                grid3[r, 2].DataModel.EditableMode = EditableMode.DoubleClick | EditableMode.F2Key | EditableMode.AnyKey;

                grid3[r + 1, 2] = new Cell(casdo);
                grid3[r + 1, 2].DataModel = new EditorTime();
                grid3[r + 1, 2].VisualModel = workModel;
                grid3[r + 1, 2].DataModel.EditableMode = EditableMode.DoubleClick | EditableMode.F2Key | EditableMode.AnyKey;
                grid3[r + 1, 2].Behaviors.Add(eventsBehavior);

                // editorProstredky is one shared editor used by every row, with string conversion
                // turned off. Tag keeps the auto id chosen for this row, which OnEditEnded sends
                // with each update.
                grid3[r, 3] = new Cell(prostredek);
                grid3[r, 3].DataModel = editorProstredky;
                grid3[r, 3].DataModel.AllowStringConversion = false;
                grid3[r, 3].VisualModel = lworkModel;
                grid3[r, 3].RowSpan = 2;
                grid3[r, 3].Behaviors.Add(eventsBehavior);
                grid3[r, 3].Tag = auto;

                grid3[r, 4] = new Cell(delka, numEditor);
                grid3[r, 4].VisualModel = rworkModel;
                grid3[r, 4].RowSpan = 2;
                grid3[r, 4].Behaviors.Add(eventsBehavior);

                // Columns 5 and 6 show an amount on the top row and a read-only string (sazba,
                // cena) below it. Unlike the columns OnEditEnded sends back, the top cells get no
                // eventsBehavior.
                grid3[r, 5] = new Cell(nahrada);
                grid3[r, 5].VisualModel = rworkModel;
                grid3[r + 1, 5] = new Cell(sazba, typeof(string)); ;
                grid3[r + 1, 5].VisualModel = rworkModel;
                grid3[r, 5].DataModel = disdoubleEditor;
                grid3[r + 1, 5].DataModel.EnableEdit = false;

                grid3[r, 6] = new Cell(nahradaPH);
                grid3[r, 6].VisualModel = rworkModel;
                grid3[r + 1, 6] = new Cell(cena, typeof(string)); ;
                grid3[r + 1, 6].VisualModel = rworkModel;
                grid3[r, 6].DataModel = disdoubleEditor;
                grid3[r + 1, 6].DataModel.EnableEdit = false;

                // Columns 7 to 11 span both rows; OnEditEnded reads them back as e7 to e11 and
                // passes them to cp_radekupdate.
                grid3[r, 7] = new Cell(jizdne);
                grid3[r, 7].VisualModel = rworkModel;
                grid3[r, 7].DataModel = doubleEditor;
                grid3[r, 7].DataModel.EnableEdit = true;
                grid3[r, 7].RowSpan = 2;
                grid3[r, 7].Behaviors.Add(eventsBehavior);

                grid3[r, 8] = new Cell(kraceni);
                grid3[r, 8].VisualModel = rworkModel;
                grid3[r, 8].DataModel = percentEditor;
                grid3[r, 8].RowSpan = 2;
                grid3[r, 8].Behaviors.Add(eventsBehavior);

                grid3[r, 9] = new Cell(stravne);
                grid3[r, 9].VisualModel = rworkModel;
                grid3[r, 9].DataModel = disdoubleEditor;
                grid3[r, 9].RowSpan = 2;
                grid3[r, 9].Behaviors.Add(eventsBehavior);

                grid3[r, 10] = new Cell(noclezne);
                grid3[r, 10].VisualModel = rworkModel;
                grid3[r, 10].DataModel = doubleEditor;
                grid3[r, 10].RowSpan = 2;
                grid3[r, 10].Behaviors.Add(eventsBehavior);

                grid3[r, 11] = new Cell(vydaje);
                grid3[r, 11].VisualModel = rworkModel;
                grid3[r, 11].DataModel = doubleEditor;
                grid3[r, 11].RowSpan = 2;
                grid3[r, 11].Behaviors.Add(eventsBehavior);

                // celkem in column 12 has no eventsBehavior and is not among the values
                // OnEditEnded sends, so it changes only when UpdateGridVyuctovani reloads the row.
                grid3[r, 12] = new Cell(celkem);
                grid3[r, 12].VisualModel = rworkModel;
                grid3[r, 12].DataModel = disdoubleEditor;
                grid3[r, 12].RowSpan = 2;
            }
            else
            {
                // Update path. Only the top row of each pair and the lower cells of columns 1, 2,
                // 5 and 6 are written, because the other lower cells are covered by the two-row
                // spans.
                grid3[r, 0].Tag = id;
                grid3[r, 1].Value = odjezd;
                grid3[r + 1, 1].Value = prijezd;
                grid3[r, 2].Value = casod;
                grid3[r + 1, 2].Value = casdo;
                grid3[r, 3].Value = prostredek;
                grid3[r, 3].Tag = auto;
                grid3[r, 4].Value = delka;
                grid3[r, 5].Value = nahrada;
                grid3[r + 1, 5].Value = sazba;
                grid3[r + 1, 6].Value = cena;

                grid3[r, 6].Value = nahradaPH;

                grid3[r, 7].Value = jizdne;
                grid3[r, 8].Value = kraceni;
                grid3[r, 9].Value = stravne;
                grid3[r, 10].Value = noclezne;
                grid3[r, 11].Value = vydaje;
                grid3[r, 12].Value = celkem;
            }
        }
        
        /// <summary>
        /// Lays out grid2 as a fixed 4 by 10 summary. Row 0 has one total per column in columns 2
        /// to 9. Rows 1 to 3 each have a label spanning columns 1 to 8 and a single value in column
        /// 9. Only cells are created here; Celkem fills in the values.
        /// </summary>
        private void LoadGridPrikaz()
        {
            grid2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            grid2.Redim(4, 10);
            int r = 0;
            grid2[r, 0] = new RowHeader("");
            grid2[r, 0].VisualModel = modelRowHeader;
            grid2.Columns[0].Width = 40;
            grid2[r, 1] = new Cell("Celkem", typeof(string));
            grid2[r, 1].VisualModel = colModel;
            grid2[r, 1].DataModel.EnableEdit = false;
            grid2[r, 1].ColumnSpan = 1;
            grid2.Columns[1].Width = 204;
            // Column 2 is a read-only string cell that receives the km total, which Celkem reads
            // with ValueInt.
            grid2[r, 2] = new Cell(null, typeof(string));
            grid2[r, 2].VisualModel = rworkModel;
            grid2[r, 2].DataModel.EnableEdit = false;
            grid2.Columns[2].Width = 50;
            grid2[r, 3] = new Cell(null);
            grid2[r, 3].VisualModel = rworkModel;
            grid2[r, 3].DataModel = disdoubleEditor;
            grid2.Columns[3].Width = 60;
            grid2[r, 4] = new Cell(null);
            grid2[r, 4].VisualModel = rworkModel;
            grid2[r, 4].DataModel = disdoubleEditor;
            grid2.Columns[4].Width = 60;
            grid2[r, 5] = new Cell(null);
            grid2[r, 5].VisualModel = rworkModel;
            grid2[r, 5].DataModel = disdoubleEditor;
            grid2.Columns[5].Width = 60;
            grid2[r, 6] = new Cell(null);
            grid2[r, 6].VisualModel = rworkModel;
            grid2[r, 6].DataModel = disdoubleEditor;
            grid2.Columns[6].Width = _w1;
            grid2[r, 7] = new Cell(null);
            grid2[r, 7].VisualModel = rworkModel;
            grid2[r, 7].DataModel = disdoubleEditor;
            grid2.Columns[7].Width = 60;
            grid2[r, 8] = new Cell(null);
            grid2[r, 8].VisualModel = rworkModel;
            grid2[r, 8].DataModel = doubleEditor;
            grid2.Columns[8].Width = 60;
            grid2[r, 9] = new Cell(null);
            grid2[r, 9].VisualModel = rworkModel;
            grid2[r, 9].DataModel = disdoubleEditor;
            grid2.Columns[9].Width = 60;
            grid2.Rows[r].Height = 18;

            // Row 1 holds the one value a user edits here: doubleEditor plus zalohaBehavior.
            // OnEditZaloha reads this cell at grid2[1, 9] and stores it.
            r++;
            grid2[r, 0] = new RowHeader("");
            grid2[r, 0].VisualModel = modelRowHeader;
            grid2[r, 1] = new Cell("Záloha", typeof(string));
            grid2[r, 1].VisualModel = colModel;
            grid2[r, 1].DataModel.EnableEdit = false;
            grid2[r, 1].ColumnSpan = 8;
            grid2[r, 9] = new Cell(null);
            grid2[r, 9].VisualModel = rworkModel;
            grid2[r, 9].DataModel = doubleEditor;
            grid2[r, 9].Behaviors.Add(zalohaBehavior);
            grid2.Rows[r].Height = 18;

            // Rows 2 and 3 are read-only results that Celkem fills from zaokrouhleni and doplatek.
            r++;
            grid2[r, 0] = new RowHeader("");
            grid2[r, 0].VisualModel = modelRowHeader;
            grid2[r, 1] = new Cell("Zaokrouhlení", typeof(string));
            grid2[r, 1].VisualModel = colModel;
            grid2[r, 1].DataModel.EnableEdit = false;
            grid2[r, 1].ColumnSpan = 8;
            grid2[r, 9] = new Cell(null);
            grid2[r, 9].VisualModel = rworkModel;
            grid2[r, 9].DataModel = disdoubleEditor;
            grid2.Rows[r].Height = 18;

            r++;
            grid2[r, 0] = new RowHeader("");
            grid2[r, 0].VisualModel = modelRowHeader;
            grid2[r, 1] = new Cell("Doplatek / přeplatek", typeof(string));
            grid2[r, 1].VisualModel = colModel;
            grid2[r, 1].DataModel.EnableEdit = false;
            grid2[r, 1].ColumnSpan = 8;
            grid2[r, 9] = new Cell(null);
            grid2[r, 9].VisualModel = rworkModel;
            grid2[r, 9].DataModel = disdoubleEditor;
            grid2.Rows[r].Height = 18;
        }

        /// <summary>
        /// Reads the totals for _prikaz from cp_radkysum and copies the first /row into grid2; if
        /// no row comes back, the old values remain. km goes to column 2, then nahrada, nahrada_ph,
        /// jizdne, stravne, noclezne, vydaje and celkem fill columns 3 to 9 of row 0, and zaloha,
        /// zaokrouhleni and doplatek fill column 9 of rows 1 to 3.
        /// </summary>
        private void Celkem()
        {
            XPathNodeIterator xm = Execution.Sql.ExecToXPathIterator("cp_radkysum", "/row", _prikaz);
            if (xm.MoveNext())
            {
                grid2[0, 2].Value = ValueInt(xm, "km");
                grid2[0, 3].Value = ValueDouble(xm, "nahrada");
                grid2[0, 4].Value = ValueDouble(xm, "nahrada_ph");
                grid2[0, 5].Value = ValueDouble(xm, "jizdne");
                grid2[0, 6].Value = ValueDouble(xm, "stravne");
                grid2[0, 7].Value = ValueDouble(xm, "noclezne");
                grid2[0, 8].Value = ValueDouble(xm, "vydaje");
                grid2[0, 9].Value = ValueDouble(xm, "celkem");
                grid2[1, 9].Value = ValueDouble(xm, "zaloha");
                grid2[2, 9].Value = ValueDouble(xm, "zaokrouhleni");
                grid2[3, 9].Value = ValueDouble(xm, "doplatek");
            }
        }

        /// <summary>
        /// Saves the record whose cell was just edited and refreshes the screen. Since each record
        /// spans two rows, the row index is masked down to the even top row of its pair: an edit in
        /// row 7 gives 7 &amp; 268435454 = 6, and row 6 stays 6.
        /// </summary>
        void OnEditEnded(object sender, PositionCancelEventArgs e)
        {
            int r = e.Position.Row & 268435454;
            object a = grid3[r, 1].Value;
            object b = grid3[r + 1, 1].Value;
            object c = grid3[r, 2].Value;
            object d = grid3[r + 1, 2].Value;
            object s = grid3[r, 3].Value;
            object auto = grid3[r, 3].Tag;
            object e4 = grid3[r, 4].Value;
            object e7 = grid3[r, 7].Value;
            object e8 = grid3[r, 8].Value;
            object e9 = grid3[r, 9].Value;
            object e10 = grid3[r, 10].Value;
            object e11 = grid3[r, 11].Value;
            object id = grid3[r, 0].Tag;
            // Convert.ToInt32 turns a null value into 0, which falls outside 5 to 9 and opens no
            // dialog.
            int stype = Convert.ToInt32(s);
            // A vehicle is asked for only when the edit is in column 3 and the type is 5 to 9.
            // VolbaAuta gets _firma and the type; a nonzero result becomes the new auto id and
            // zero clears it. For every other edit, the Tag already kept in column 3 is sent
            // unchanged.
            if ((e.Position.Column == 3) && (stype > 4) && (stype < 10))
            {
                VolbaAuta f = new VolbaAuta(_firma, stype);
                int ok = f.ShowForm();
                if (ok != 0)
                {
                    auto = ok;
                }
                else
                {
                    auto = null;
                }
            }
            // The argument order must match cp_radekupdate: odjezd, prijezd, casod, casdo, the
            // type, delka, columns 7 to 11, auto and the id last. Columns 5, 6 and 12 are not
            // sent; the refresh that follows reloads them together with every other row.
            Execution.Sql.Execute("cp_radekupdate", a, b, c, d, s, e4, e7, e8, e9, e10, e11, auto, id);
            UpdateGridVyuctovani();
            Celkem();
        }

        /// <summary>
        /// Stores the edited grid2[1, 9] value for _prikaz through cp_zalohaset, then rereads the
        /// totals so rows 2 and 3 of grid2 are read again.
        /// </summary>
        void OnEditZaloha(object sender, PositionCancelEventArgs e)
        {
            object zaloha = grid2[1, 9].Value;
            Execution.Sql.Execute("cp_zalohaset", _prikaz, zaloha);
            Celkem();
        }

        /// <summary>
        /// Rereads all records of _prikaz from cp_radky and rewrites the existing row pairs in
        /// order without creating cells. If fewer records come back than there are pairs, the
        /// remaining pairs keep their old content; extra records are ignored. A change in the
        /// record count therefore needs LoadGridVyuctovani, as both row buttons use.
        /// </summary>
        private void UpdateGridVyuctovani()
        {
            XPathNodeIterator iterator = Execution.Sql.ExecToXPathIterator("cp_radky", "/radky", _prikaz);
            for (int r = 2; r < grid3.RowsCount; r += 2)
            {
                if (iterator.MoveNext())
                {
                    // The last four arguments follow AddRow's parameter order (sazba, cena,
                    // nahrada, nahradaPH), not the order of the columns in the grid.
                    AddRow(r, false, ValueInt(iterator, "radek_id"),
                        ValueString(iterator, "datum"),
                        ValueString(iterator, "Odjezd"), ValueString(iterator, "Prijezd"),
                        ValueDateTime(iterator, "casod"), ValueDateTime(iterator, "casdo"),
                        ValueComboInt(iterator, "DoprProstr"), ValueInt(iterator, "auto_id"), ValueInt(iterator, "Km"),
                        ValueDouble(iterator, "Jizdne"), ValueDouble(iterator, "kraceni"), ValueDouble(iterator, "Stravne"),
                        ValueDouble(iterator, "Noclezne"), ValueDouble(iterator, "VedlVydaje"),
                        ValueDouble(iterator, "celkem"),
                        ValueString(iterator, "sazba"), ValueString(iterator, "cena"), ValueDouble(iterator, "nahrada"),
                        ValueDouble(iterator, "nahrada_ph"));
                }
            }
        }

        /// <summary>
        /// Rows 0 and 1 are excluded. The focused row is masked to the top of its pair, and its id
        /// from the Tag goes to cp_addrow together with the type chosen in Moznosti. A result of 0
        /// or below cancels without touching the database. After an insert, grid3 is rebuilt
        /// because the row count changes.
        /// </summary>
        private void buttonRadekPridat_Click(object sender, EventArgs e)
        {
            if (grid3.FocusCell != null && grid3.FocusCell.Row > 1)
            {
                int r = grid3.FocusCell.Row & 268435454;
                int radek_id = Convert.ToInt32(grid3[r, 0].Tag);

                Moznosti volba = new Moznosti();
                int typDopr = volba.ShowForm();
                if (typDopr > 0)
                {
                    Execution.Sql.Execute("cp_addrow", radek_id, typDopr);

                    LoadGridVyuctovani();
                    Celkem();
                }
            }
        }

        private void buttonRadekOdebrat_Click(object sender, EventArgs e)
        {
            // With two header rows and two rows per record, a RowsCount below 5 means only one
            // record remains: 2 + 2 = 4 rows blocks removal, while two records give 6 rows and
            // pass.
            if (grid3.RowsCount < 5)
            {
                MessageBox.Show("Není možné smazat poslední řádek.","Upozornění");
                return;
            }
            // Deletes the record of the focused pair using the id in its row header, then rebuilds
            // grid3 and reloads the totals.
            if (grid3.FocusCell != null && grid3.FocusCell.Row > 1)
            {
                int r = grid3.FocusCell.Row & 268435454;
                int radek_id = Convert.ToInt32(grid3[r, 0].Tag);
                Execution.Sql.Execute("cp_delrow",radek_id);
                LoadGridVyuctovani();
                Celkem();
            }
        }

        /// <summary>
        /// Rebuilds gridZalohy from cp_zalohy for _prikaz. The row count is two header rows plus
        /// two per record, so 3 records give (3 + 1) * 2 = 8 rows. XPathNodeIterator.Count works on
        /// a clone, so the iterator still starts before the first node for the loop below.
        /// </summary>
        private void GridZalohy()
        {
            gridZalohy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            XPathNodeIterator iterator = Execution.Sql.ExecToXPathIterator("cp_zalohy", "/row", _prikaz);
            int nrow = ((iterator.Count + 1) * 2);
            gridZalohy.Redim(1, 1);
            gridZalohy.Redim(nrow, 8);
            // The two header rows stay fixed, and each header cell below spans both of them at a
            // height of 10 each.
            gridZalohy.FixedRows = 2;

            gridZalohy[0, 0] = new ColumnHeader("Částka", visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridZalohy[0, 0].RowSpan = 2;
            gridZalohy.Columns[0].Width = 80;
            gridZalohy[0, 1] = new ColumnHeader("Měna", visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridZalohy[0, 1].RowSpan = 2;
            gridZalohy.Columns[1].Width = 40;
            gridZalohy[0, 2] = new ColumnHeader("Kurs Kč/měna", visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridZalohy[0, 2].RowSpan = 2;
            gridZalohy.Columns[2].Width = 80;
            gridZalohy[0, 3] = new ColumnHeader("Částka v Kč", visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridZalohy[0, 3].RowSpan = 2;
            gridZalohy.Columns[3].Width = 80;
            gridZalohy[0, 4] = new ColumnHeader("Účel", visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridZalohy[0, 4].RowSpan = 2;
            gridZalohy.Columns[4].Width = 118;
            gridZalohy[0, 5] = new ColumnHeader("Způsob vyplacení", visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridZalohy[0, 5].RowSpan = 2;
            gridZalohy.Columns[5].Width = 180;
            gridZalohy[0, 6] = new ColumnHeader("Datum", visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridZalohy[0, 6].RowSpan = 2;
            gridZalohy.Columns[6].Width = 65;
            gridZalohy[0, 7] = new ColumnHeader("Pokladní doklad", visualColHeader, SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
            gridZalohy[0, 7].RowSpan = 2;
            gridZalohy.Columns[7].Width = 100;

            gridZalohy.Rows[0].Height = 10;
            gridZalohy.Rows[1].Height = 10;
            // Each record fills the pair i and i+1 through RowZalohy with create true. Both rows
            // get height 18 whether or not a record was read.
            for (int i = 2; i < gridZalohy.RowsCount; i+=2)
            {
                if (iterator.MoveNext())
                {
                    RowZalohy(i, true, ValueInt(iterator, "zz_id"),
                        ValueString(iterator, "castka"), ValueString(iterator, "mena"),
                        ValueString(iterator, "kurs"), ValueString(iterator, "zakolik"),
                        ValueString(iterator, "kc"), ValueString(iterator, "zpusob"),
                        ValueString(iterator, "druh"), ValueString(iterator, "ucel"),
                        ValueString(iterator, "datum"), ValueString(iterator, "doklad")
                        );
                }
                gridZalohy.Rows[i].Height = 18;
                gridZalohy.Rows[i + 1].Height = 18;
            }
        }

    }
}
