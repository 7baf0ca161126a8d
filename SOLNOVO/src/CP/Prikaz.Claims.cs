/*
 * Shows and edits a grid in which each record takes two rows, writes each edit back through a
 * stored procedure, and then rebuilds the dependent grids. RowNarok lays out one record's cells
 * and feeds its amount/second-value pairs into _seznam. NarokCelkem writes a totals row for one
 * _seznam entry from the first row of "cp_prubehcestysum". CelkemNaroky builds a two-row summary
 * grid from the _seznam.Sum totals. State shared across calls includes _seznam, _prostredekNaroky
 * (set by RowNarok, read by OnEditEndNaroky) and _rNaroky/_cNaroky (set by OnFocusEntering, used
 * to restore focus after the rebuild).
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;

using SG2005;
using SG2005.VisualModels;
using SG2005.Cells;
using SG2005.Cells.Real;
using SG2005.BehaviorModels;
using SG2005.DataModels;

using FlatControls;
using SL2005.ComponentModel.Validator;
using XmlServer;

using System.Data.SqlClient;

using RowHeader = SG2005.Cells.Real.RowHeader;
using ColumnHeader = SG2005.Cells.Real.ColumnHeader;


namespace SOLNOVO.CP
{
	public partial class Prikaz : Form
	{
		/// <summary>
		/// Fills row r with totals for the _seznam entry at index. Its columns line up under the
		/// record layout RowNarok builds, so spans here must change whenever that layout does.
		/// </summary>
		private void NarokCelkem(int index,int r)
		{
			// Only the first /row node is read; any further rows are ignored.
			XPathNodeIterator xmlCeny  = Execution.Sql.ExecToXPathIterator("cp_prubehcestysum","/row",_prikaz,_seznam.ID(index));

			// These stay null when the procedure returns no row, so the cells are still created,
			// just empty.
			object cena=null,
				nahrada=null,
				jizdne=null,
				stravne=null,
				kapesne=null,
				noclezne=null,
				vedlejsi=null,
				zezisku=null;

			if (xmlCeny.MoveNext())
			{
				cena=ValueDouble0(xmlCeny,"cena");
				nahrada=ValueDouble0(xmlCeny,"nahrada");
				jizdne=ValueDouble0(xmlCeny,"jizdne");
				stravne=ValueDouble0(xmlCeny,"stravne");
				kapesne=ValueDouble0(xmlCeny,"kapesne");
				noclezne=ValueDouble0(xmlCeny,"noclezne");
				vedlejsi=ValueDouble0(xmlCeny,"vedlejsi");
				zezisku=ValueDouble0(xmlCeny,"zezisku");
			}
	
			gridNaroky[r,0] = new RowHeader();
			((ICellVirtual)gridNaroky[r, 0]).VisualModel = modelRowHeader;
			gridNaroky[r, 1] = new Cell("Celkem "+_seznam.Name(index),typeof(string));
			((ICellVirtual)gridNaroky[r, 1]).VisualModel = colModel;
			((ICellVirtual)gridNaroky[r, 1]).DataModel.EnableEdit = false;
			// The label spans columns 1 to 5, where record rows hold places, times, country, means
			// and length, so the first amount lands in column 6 under nahrada.
			gridNaroky[r, 1].ColumnSpan=5;
			gridNaroky[r, 6] = new Cell(nahrada);
			((ICellVirtual)gridNaroky[r, 6]).VisualModel = rworkModel;
			((ICellVirtual)gridNaroky[r, 6]).DataModel = disdoubleEditor;
			// Column 7 is where record rows put nahradaPH.
			gridNaroky[r, 7] = new Cell(cena);
			((ICellVirtual)gridNaroky[r, 7]).VisualModel = rworkModel;
			((ICellVirtual)gridNaroky[r, 7]).DataModel = disdoubleEditor;

			gridNaroky[r, 8] = new Cell(jizdne);
			((ICellVirtual)gridNaroky[r, 8]).VisualModel = rworkModel;
			((ICellVirtual)gridNaroky[r, 8]).DataModel = disdoubleEditor;

			gridNaroky[r, 9] = new Cell(stravne);
			((ICellVirtual)gridNaroky[r, 9]).VisualModel = rworkModel;
			((ICellVirtual)gridNaroky[r, 9]).DataModel = disdoubleEditor;
			// Spans columns 9 and 10, covering the kraceni and stravne columns of record rows.
			gridNaroky[r, 9].ColumnSpan=2;
		
			gridNaroky[r, 11] = new Cell(kapesne);
			((ICellVirtual)gridNaroky[r, 11]).VisualModel = rworkModel;
			((ICellVirtual)gridNaroky[r, 11]).DataModel = disdoubleEditor;
			// Spans columns 11 and 12, covering kapesneproc and kapesne.
			gridNaroky[r, 11].ColumnSpan=2;
			
			gridNaroky[r, 13] = new Cell(noclezne);
			((ICellVirtual)gridNaroky[r, 13]).VisualModel = rworkModel;
			((ICellVirtual)gridNaroky[r, 13]).DataModel = disdoubleEditor;

			gridNaroky[r, 14] = new Cell(vedlejsi);
			((ICellVirtual)gridNaroky[r, 14]).VisualModel = rworkModel;
			((ICellVirtual)gridNaroky[r, 14]).DataModel = disdoubleEditor;

			gridNaroky[r, 15] = new Cell(zezisku);
			((ICellVirtual)gridNaroky[r, 15]).VisualModel = rworkModel;
			((ICellVirtual)gridNaroky[r, 15]).DataModel = disdoubleEditor;

			// Column 16 is where RowNarok starts its per-entry SumRow cells. Each _seznam entry
			// gets one cell here, from the two-argument Sum with this entry's ID as text.
			int col=16;
			for (int i=0; i<_seznam.Count; i++)
			{
				gridNaroky[r, col] = new Cell(_seznam.Sum(i,_seznam.ID(index).ToString()));
				((ICellVirtual)gridNaroky[r, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r, col]).DataModel = disdoubleEditor;
				col++;
			}

		}

		/// <summary>
		/// Writes one record into rows r and r+1. With create true it builds every cell with its
		/// editor, visual model, behavior and span. With create false it only sets Value and Tag on
		/// existing cells, so it must follow a create call for the same r. Columns: 0 header, 1
		/// odjezd/prijezd, 2 casod/casdo, 3 zeme/currency, 4 prostredek, 5 delka/delka2, 6
		/// nahrada/sazba, 7 nahradaPH/cenalitr, 8 jizdne/jizdnemena, 9 kraceni, 10 stravne, 11
		/// kapesneproc, 12 kapesne, 13 noclezne, 14 vydaje, 15 vydajezisk, then one sum column per
		/// _seznam entry.
		/// </summary>
		private void RowNarok(int r,bool create,
			object id,
			object datum,
			object odjezd,object prijezd,
			object casod,object casdo,
			object  prostredek,object auto,
			object  delka,
			object delka2,
			object jizdne,
			object kraceni,
			object stravne,
			object noclezne,
			object	vydaje,
			object zeme,
			object cenamena,
			object cenalitr,
			object cena,
			object	nahrada,
			object	nahradaPH,
			object mena,
			object menanazev,
			object jizdnemena,
			object kapesneproc,
			object nocmena,object vydajemena,
			object ziskmena,object vydajezisk,
			object sazba,object kapesne,object stravnemena,object kapesnemena)
		{
			int col=0;

			// Resets the per-row data that the Add calls below fill and SumRow reads. In the
			// update branch no Add follows it.
			_seznam.ClearRow();

			if (create)
			{
				gridNaroky[r, col] = new RowHeader(datum);
				((ICellVirtual)gridNaroky[r, col]).VisualModel = modelRowHeader;
				// The header covers both rows. Its Tag holds id, which OnEditEndNaroky reads back
				// as the key passed to the update procedure.
				gridNaroky[r, col].RowSpan=2;
				gridNaroky[r, col].Tag = id;
				col++;

				gridNaroky[r, col] = new Cell(odjezd,typeof(string));
				((ICellVirtual)gridNaroky[r, col]).VisualModel = lworkModel;
				((ICellVirtual)gridNaroky[r, col]).DataModel.EnableEdit = true;
				((ICellVirtual)gridNaroky[r, col]).DataModel.EditableMode = EditableMode.AnyClickEdit | EditableMode.F2Edit | EditableMode.TabEdit;
				((ICellVirtual)gridNaroky[r, col]).Behaviors.Add(narokyBehavior);

				gridNaroky[r+1, col] = new Cell(prijezd,typeof(string));
				((ICellVirtual)gridNaroky[r+1, col]).VisualModel = lworkModel;
				((ICellVirtual)gridNaroky[r+1, col]).DataModel.EnableEdit = true;
				((ICellVirtual)gridNaroky[r+1, col]).DataModel.EditableMode = EditableMode.AnyClickEdit | EditableMode.F2Edit | EditableMode.TabEdit;
				((ICellVirtual)gridNaroky[r+1, col]).Behaviors.Add(narokyBehavior);
				col++;

				gridNaroky[r, col] = new Cell(casod);
				((ICellVirtual)gridNaroky[r, col]).DataModel = new EditorTime();
				((ICellVirtual)gridNaroky[r, col]).VisualModel = workModel;
				((ICellVirtual)gridNaroky[r, col]).Behaviors.Add(narokyBehavior);
				((ICellVirtual)gridNaroky[r, col]).DataModel.EditableMode = EditableMode.AnyClickEdit | EditableMode.F2Edit | EditableMode.TabEdit;
			
				gridNaroky[r+1, col] = new Cell(casdo);
				((ICellVirtual)gridNaroky[r+1, col]).DataModel = new EditorTime();
				((ICellVirtual)gridNaroky[r+1, col]).VisualModel = workModel;
				((ICellVirtual)gridNaroky[r+1, col]).DataModel.EditableMode = EditableMode.AnyClickEdit | EditableMode.F2Edit | EditableMode.TabEdit;
				((ICellVirtual)gridNaroky[r+1, col]).Behaviors.Add(narokyBehavior);
				col++;

				gridNaroky[r, col] = new Cell(zeme);
				((ICellVirtual)gridNaroky[r, col]).DataModel = editorZeme; 
				((IValidator)((ICellVirtual)gridNaroky[r, col]).DataModel).AllowStringConversion = false;
				((ICellVirtual)gridNaroky[r, col]).VisualModel = lworkModel;
				((ICellVirtual)gridNaroky[r, col]).Behaviors.Add(narokyBehavior);

				gridNaroky[r+1, col] = new Cell(menanazev,typeof(string));
				((ICellVirtual)gridNaroky[r+1, col]).VisualModel = lworkModel;
				((ICellVirtual)gridNaroky[r+1, col]).DataModel.EnableEdit = false;
				col++;

				gridNaroky[r, col] = new Cell(prostredek);
				((ICellVirtual)gridNaroky[r, col]).DataModel = editorProstredky; 
				((IValidator)((ICellVirtual)gridNaroky[r, col]).DataModel).AllowStringConversion = false;
				((ICellVirtual)gridNaroky[r, col]).VisualModel = lworkModel;
				gridNaroky[r, col].RowSpan=2;
				((ICellVirtual)gridNaroky[r, col]).Behaviors.Add(narokyBehavior);
				// The Tag carries auto beside the prostredek value. _prostredekNaroky remembers
				// this column index (4) so the edit handler can tell when this cell was the one
				// edited.
				gridNaroky[r, col].Tag=auto;
				_prostredekNaroky = col;
				col++;

				gridNaroky[r, col] = new Cell(delka,numEditor);
				((ICellVirtual)gridNaroky[r, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r, col]).Behaviors.Add(narokyBehavior);
			
				// The second row of column 5 gets disnumEditor and, unlike delka above it, no
				// narokyBehavior.
				gridNaroky[r+1, col] = new Cell(delka2,disnumEditor);
				((ICellVirtual)gridNaroky[r+1, col]).VisualModel = rworkModel;
				col++;

				gridNaroky[r, col] = new Cell(nahrada);
				((ICellVirtual)gridNaroky[r, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r, col]).DataModel = disdoubleEditor;

				gridNaroky[r+1, col] = new Cell(sazba,typeof(string));
				((ICellVirtual)gridNaroky[r+1, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r+1, col]).DataModel.EnableEdit = false;

				// This branch makes eight Add calls, one per amount column, each pairing the
				// amount with a second value. Here nahrada is paired with the literal 100 rather
				// than a cell value.
				_seznam.Add(nahrada,100);
				col++;

				gridNaroky[r, col] = new Cell(nahradaPH);
				((ICellVirtual)gridNaroky[r, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r, col]).DataModel = disdoubleEditor;

				gridNaroky[r+1, col] = new Cell(cenalitr,typeof(string));
				((ICellVirtual)gridNaroky[r+1, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r+1, col]).DataModel.EnableEdit = false;
				// nahradaPH is paired with cenamena, which no cell displays; the second row of
				// this column shows cenalitr instead.
				_seznam.Add(nahradaPH,cenamena);
				col++;

				gridNaroky[r, col] = new Cell(jizdne);
				((ICellVirtual)gridNaroky[r, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r, col]).DataModel = doubleEditor;
				((ICellVirtual)gridNaroky[r, col]).DataModel.EnableEdit = true;
				((ICellVirtual)gridNaroky[r, col]).Behaviors.Add(narokyBehavior);
		
				gridNaroky[r+1, col] = new Cell(jizdnemena);
				((ICellVirtual)gridNaroky[r+1, col]).DataModel = editorMeny; 
				((IValidator)((ICellVirtual)gridNaroky[r+1, col]).DataModel).AllowStringConversion = false;
				((ICellVirtual)gridNaroky[r+1, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r+1, col]).Behaviors.Add(narokyBehavior);
				_seznam.Add(jizdne,jizdnemena);
				col++;

				gridNaroky[r, col] = new Cell(kraceni);
				((ICellVirtual)gridNaroky[r, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r, col]).DataModel = percentEditor;
				gridNaroky[r, col].RowSpan=2;
				((ICellVirtual)gridNaroky[r, col]).Behaviors.Add(narokyBehavior);
				col++;

				gridNaroky[r, col] = new Cell(stravne);
				((ICellVirtual)gridNaroky[r, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r, col]).DataModel = disdoubleEditor;
				((ICellVirtual)gridNaroky[r, col]).Behaviors.Add(narokyBehavior);

				gridNaroky[r+1, col] = new Cell(stravnemena,typeof(string));
				((ICellVirtual)gridNaroky[r+1, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r+1, col]).DataModel.EnableEdit = false;
				// stravne and kapesne are both paired with mena, although their own second rows
				// show stravnemena and kapesnemena.
				_seznam.Add(stravne,mena);
				col++;

				gridNaroky[r, col] = new Cell(kapesneproc);
				((ICellVirtual)gridNaroky[r, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r, col]).DataModel = percentEditor;
				gridNaroky[r, col].RowSpan=2;
				((ICellVirtual)gridNaroky[r, col]).Behaviors.Add(narokyBehavior);
				col++;

				gridNaroky[r, col] = new Cell(kapesne);
				((ICellVirtual)gridNaroky[r, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r, col]).DataModel = disdoubleEditor;
				((ICellVirtual)gridNaroky[r, col]).Behaviors.Add(narokyBehavior);

				gridNaroky[r+1, col] = new Cell(kapesnemena,typeof(string));
				((ICellVirtual)gridNaroky[r+1, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r+1, col]).DataModel.EnableEdit = false;
				_seznam.Add(kapesne,mena);
				col++;

				gridNaroky[r, col] = new Cell(noclezne);
				((ICellVirtual)gridNaroky[r, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r, col]).DataModel = doubleEditor;
				((ICellVirtual)gridNaroky[r, col]).Behaviors.Add(narokyBehavior);

				gridNaroky[r+1, col] = new Cell(nocmena);
				((ICellVirtual)gridNaroky[r+1, col]).DataModel = editorMeny; 
				((IValidator)((ICellVirtual)gridNaroky[r+1, col]).DataModel).AllowStringConversion = false;
				((ICellVirtual)gridNaroky[r+1, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r+1, col]).Behaviors.Add(narokyBehavior);
				_seznam.Add(noclezne,nocmena);
				col++;

				gridNaroky[r, col] = new Cell(vydaje);
				((ICellVirtual)gridNaroky[r, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r, col]).DataModel = doubleEditor;
				((ICellVirtual)gridNaroky[r, col]).Behaviors.Add(narokyBehavior);

				gridNaroky[r+1, col] = new Cell(vydajemena);
				((ICellVirtual)gridNaroky[r+1, col]).DataModel = editorMeny; 
				((IValidator)((ICellVirtual)gridNaroky[r+1, col]).DataModel).AllowStringConversion = false;
				((ICellVirtual)gridNaroky[r+1, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r+1, col]).Behaviors.Add(narokyBehavior);
				_seznam.Add(vydaje,vydajemena);
				col++;

				gridNaroky[r, col] = new Cell(vydajezisk);
				((ICellVirtual)gridNaroky[r, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r, col]).DataModel = doubleEditor;
				((ICellVirtual)gridNaroky[r, col]).Behaviors.Add(narokyBehavior);

				gridNaroky[r+1, col] = new Cell(ziskmena);
				((ICellVirtual)gridNaroky[r+1, col]).DataModel = editorMeny; 
				((IValidator)((ICellVirtual)gridNaroky[r+1, col]).DataModel).AllowStringConversion = false;
				((ICellVirtual)gridNaroky[r+1, col]).VisualModel = rworkModel;
				((ICellVirtual)gridNaroky[r+1, col]).Behaviors.Add(narokyBehavior);
				_seznam.Add(vydajezisk,ziskmena);
				col++;

				// Runs after all Add calls, giving one two-row cell per _seznam entry with that
				// entry's SumRow value.
				for (int i=0; i<_seznam.Count; i++)
				{
					gridNaroky[r, col] = new Cell(_seznam.SumRow(i));
					((ICellVirtual)gridNaroky[r, col]).VisualModel = rworkModel;
					((ICellVirtual)gridNaroky[r, col]).DataModel = disdoubleEditor;
					gridNaroky[r, col].RowSpan=2;
					col++;
				}
		
			}
			else
			{
				// Walks the same column order as the create branch, but the second row of column 3
				// gets mena. The single-cell columns 9 and 11 get only their first row, and the
				// sum columns are left unchanged.
				col=0;
				gridNaroky[r, col].Tag=id;
				col++;
				gridNaroky[r, col].Value=odjezd;
				gridNaroky[r+1, col].Value=prijezd;
				col++;
				gridNaroky[r, col].Value=casod;
				gridNaroky[r+1, col].Value=casdo;
				col++;
				gridNaroky[r, col].Value=zeme;
				gridNaroky[r+1, col].Value=mena;
				col++;
				gridNaroky[r, col].Value=prostredek;
				gridNaroky[r, col].Tag=auto;
				col++;
				gridNaroky[r, col].Value=delka;
				gridNaroky[r+1, col].Value=delka2;
				col++;
				gridNaroky[r, col].Value=nahrada;
				gridNaroky[r+1, col].Value=sazba;
				col++;
				gridNaroky[r, col].Value=nahradaPH;
				gridNaroky[r+1, col].Value=cenalitr;
				col++;
				gridNaroky[r, col].Value=jizdne;
				gridNaroky[r+1, col].Value=jizdnemena;
				col++;
				gridNaroky[r, col].Value=kraceni;
				col++;
				gridNaroky[r, col].Value=stravne;
				gridNaroky[r+1, col].Value=stravnemena;
				col++;
				gridNaroky[r, col].Value=kapesneproc;
				col++;
				gridNaroky[r, col].Value=kapesne;
				gridNaroky[r+1, col].Value=kapesnemena;
				col++;
				gridNaroky[r, col].Value=noclezne;
				gridNaroky[r+1, col].Value=nocmena;
				col++;
				gridNaroky[r, col].Value=vydaje;
				gridNaroky[r+1, col].Value=vydajemena;
				col++;
				gridNaroky[r, col].Value=vydajezisk;
				gridNaroky[r+1, col].Value=ziskmena;
			}
		}

		/// <summary>
		/// Reads back the whole record around the edited cell and may ask for a car choice. It then
		/// sends the record to "cpz_radekupdate" and rebuilds the record grid, the grid built by
		/// GridPrubeh, the totals and VyuctovaniZaloh's output, in that order.
		/// </summary>
		private void OnEditEndNaroky(object sender, PositionCancelEventArgs e)
		{
			// The mask clears bit 0, so both rows of a record map to its first row: row 7 gives 6,
			// and row 6 stays 6. This relies on every record starting on an even row.
			int r=e.Position.Row & 0x0FFFFFFE;
			int col=0;

			object id=gridNaroky[r, col].Tag;
			col++;
			// Column 1 holds what RowNarok fills from odjezd and prijezd.
			object datumod=gridNaroky[r, col].Value;
			object datumdo=gridNaroky[r+1, col].Value;
			col++;
			object casod=gridNaroky[r, col].Value;
			object casdo=gridNaroky[r+1, col].Value;
			col++;
			object zeme=gridNaroky[r, col].Value;
			col++;
			object prostredek=gridNaroky[r, col].Value;
			object auto=gridNaroky[r, col].Tag;
			col++;
			object delka=gridNaroky[r, col].Value;
			col++;
			// Columns 6 and 7 (nahrada, nahradaPH) are skipped and not sent.
			col++;
			col++;
			// Column 8 is the pair RowNarok fills with jizdne and jizdnemena; it is read here into
			// stravne and stravnemena.
			object stravne=gridNaroky[r, col].Value;
			object stravnemena=gridNaroky[r+1, col].Value;
			col++;
			object kraceni=gridNaroky[r, col].Value;
			col++;
			// Column 10 is skipped.
			col++;
			// Column 11 is the cell RowNarok fills with kapesneproc.
			object kapesne=gridNaroky[r, col].Value;
			col++;
			col++;
			object noclezne=gridNaroky[r, col].Value;
			object nocmena=gridNaroky[r+1, col].Value;
			col++;
			// Column 14 holds the vydaje/vydajemena pair.
			object vedlejsi=gridNaroky[r, col].Value;
			object vedlejsimena=gridNaroky[r+1, col].Value;
			col++;
			object zezisku=gridNaroky[r, col].Value;
			object ziskmena=gridNaroky[r+1, col].Value;

			// Convert.ToInt32 returns 0 for null, so an empty means cell skips the dialog; text
			// that is not numeric throws.
			int z = Convert.ToInt32(prostredek);
			// The dialog opens only when the edit ended on the prostredek column and the value is
			// 5 to 9. A nonzero result becomes auto, and zero clears it. Edits to any other column
			// keep the Tag read above.
			if (e.Position.Column == _prostredekNaroky 
				&& z>4 && z<10)
			{
				VolbaAuta dlg = new VolbaAuta(_firma,z);
				int	ret = dlg.ShowForm();
				if (ret!=0)
				{
					auto=ret;
				}
				else
				{
					auto=null;
				}
			}
			
			// The leading 1, the two nulls after delka and the trailing id are positional, so
			// their order must match the procedure's parameters.
			Execution.Sql.Execute("cpz_radekupdate",1,datumod,datumdo,casod,casdo,zeme,prostredek,auto,delka,
				null,null,
				stravne,stravnemena,kraceni,
				kapesne,
				noclezne,nocmena,
				vedlejsi,vedlejsimena,
				zezisku,ziskmena,
				id);

			// The rebuild replaces the cells, so focus is restored from the position recorded by
			// OnFocusEntering rather than from e.Position.
			GridNaroky();
			
			gridNaroky[_rNaroky,_cNaroky].Focus();
			GridPrubeh();
			
			
			// Rebuilds the summary grid from the _seznam totals.
			CelkemNaroky();

			VyuctovaniZaloh();

		}

		/// <summary>
		/// Stores the cell being entered so OnEditEndNaroky can refocus it after the grid is
		/// rebuilt.
		/// </summary>
		public void OnFocusEntering(object sender, PositionCancelEventArgs e)  
		{
			_rNaroky = e.Position.Row;
			_cNaroky = e.Position.Column;
		}

		/// <summary>
		/// Rebuilds the summary grid as two rows by 2 + _seznam.Count columns: a header row with
		/// one "Celkem" title per entry, then one row of _seznam.Sum totals.
		/// </summary>
		private void CelkemNaroky()
		{
			gridCelkem.BorderStyle=BorderStyle.FixedSingle;
			gridCelkem.Redim(2,2+_seznam.Count);

			int r=0;
			int col=0;
			gridCelkem[r, col] = new RowHeader("");
			((ICellVirtual)gridCelkem[r, col]).VisualModel = modelRowHeader;
			gridCelkem.Columns[0].Width=66-26;

			gridCelkem[r, 1] = new ColumnHeader("",visualColHeader,SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
			// The filler column plus 60 per entry always totals 705. For example, 3 entries give
			// 705 − 180 = 525. This width stays positive only up to 11 entries.
			gridCelkem.Columns[1].Width=705-60*_seznam.Count;

			int c=0;
			int index=2;
			for (c=0; c<_seznam.Count; c++)
			{
				gridCelkem[0, index] = new ColumnHeader("Celkem "+_seznam.Name(c),visualColHeader,SG2005.BehaviorModels.ColumnHeader.NoSortNoResizeHeader);
				gridCelkem.Columns[index].Width=60;
				index++;
			}
			gridCelkem.Rows[0].Height=28;

			r=1;
			gridCelkem[r, 0] = new RowHeader("");
			((ICellVirtual)gridCelkem[r, 0]).VisualModel = modelRowHeader;

			// An empty read-only cell under the blank header keeps the totals aligned under their
			// titles.
			gridCelkem[r, 1] = new Cell(null,typeof(string));
			((ICellVirtual)gridCelkem[r, 1]).VisualModel = rworkModel;
			((ICellVirtual)gridCelkem[r, 1]).DataModel.EnableEdit = false;

			index=2;
			for (c=0; c<_seznam.Count; c++)
			{
				// Uses the single-argument Sum, unlike the two-argument call in NarokCelkem.
				gridCelkem[r, index] = new Cell(_seznam.Sum(c));
				((ICellVirtual)gridCelkem[r, index]).VisualModel = rworkModel;
				((ICellVirtual)gridCelkem[r, index]).DataModel = disdoubleEditor;
				index++;
			}
			gridCelkem.Rows[1].Height=20;
		}
 
	}
}
