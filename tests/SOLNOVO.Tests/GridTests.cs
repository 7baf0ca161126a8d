/*
 * Runs the editable grid against a throwaway SQL Server database. The constructor creates a
 * uniquely named database with three seeded tables, writes the provider, command, grid and form
 * definitions, and points Execution.Sql at a provider over them; Dispose points it back. Each test
 * builds ZkouskaForm through Run, whose Load hands a DataGridWrapper to a FormFiller. The tests
 * then drive the grid only through raised mouse and key events (Click, Edit, Raise) and read the
 * stored rows with Rows. Edit relies on Click, and both pump messages so the grid has reacted
 * before the next assertion.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SG2005;
using XmlServer.Providers;
using Xunit;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// The editable grid of the list screens: FormFiller fills a DataGridWrapper from the picked
	/// list item, ColumnStyle builds the cells from the grid XML, and the user edits, adds and
	/// deletes rows in the SG2005 grid, which saves them through the named commands.
	/// </summary>
	public class GridTests : IDisposable
	{
		private const string Commands = @"<commands>
  <command name='zkouska_skupiny'><type /><sql>select id, nazev from skupiny order by id for xml raw</sql></command>
  <command name='zkouska_druhy'><type /><sql>select id, nazev from druhy order by id for xml raw</sql></command>
  <command name='zkouska_grid'><type /><sql>select id, nazev, datum, km, druh, aktivni from zkouska where skupina = @skupina order by id for xml raw</sql>
    <param name='@skupina' datatype='int' /></command>
  <command name='zkouska_grid_update'><type /><sql>update zkouska set nazev = @nazev, datum = @datum, km = @km, druh = @druh, aktivni = @aktivni where id = @id</sql>
    <param name='@id' datatype='int' /><param name='@nazev' datatype='nvarchar' size='50' /><param name='@datum' datatype='datetime' />
    <param name='@km' datatype='int' /><param name='@druh' datatype='int' /><param name='@aktivni' datatype='bit' /></command>
  <command name='zkouska_grid_insert'><type /><sql>insert into zkouska (skupina, nazev, datum, km, druh, aktivni) values (@skupina, @nazev, @datum, @km, @druh, @aktivni)
select scope_identity() as id</sql>
    <param name='@skupina' datatype='int' /><param name='@nazev' datatype='nvarchar' size='50' /><param name='@datum' datatype='datetime' />
    <param name='@km' datatype='int' /><param name='@druh' datatype='int' /><param name='@aktivni' datatype='bit' /></command>
  <command name='zkouska_grid_delete'><type /><sql>delete from zkouska where id = @id</sql><param name='@id' datatype='int' /></command>
</commands>";

		/// <summary>
		/// The column order fixes the indexes the tests use: 0 row header, 1 nazev, 2 datum, 3 km
		/// (minimum 0, maximum 1000), 4 druh combo filled from zkouska_druhy, 5 aktivni checkbox, 6
		/// delete. The widths add up to 460, inside the 520-pixel grid of ZkouskaForm, so the
		/// points Click computes land on visible cells.
		/// </summary>
		private const string GridXml = @"<grid>
  <column source='id' header='' type='rowheader' width='20' />
  <column source='nazev' header='Název' width='120' />
  <column source='datum' header='Datum' type='date' width='90' />
  <column source='km' header='Km' type='number' width='60' align='right' minimum='0' maximum='1000' />
  <column source='druh' header='Druh' type='combo' width='100' value-column='id' display-column='nazev'>
    <command type='select' name='zkouska_druhy' xpath='/*' />
  </column>
  <column source='aktivni' header='Aktivní' type='checkbox' width='50' />
  <column source='smazat' header='' type='delete' width='20' />
</grid>";

		/// <summary>
		/// The list group fills seznamSkupin from zkouska_skupiny, and its change event selects the
		/// zkouska group. That group's select command has an empty name and takes the value of
		/// seznamSkupin as its parameter, with wrapperZkouska as its control.
		/// </summary>
		private const string FormXml = @"<form>
  <group name='skupiny' type='list' level='parent'>
    <control name='seznamSkupin' type='listbox' value-column='id' display-column='nazev'>
      <event type='change' action='select-group' group='zkouska' />
    </control>
    <command type='select' name='zkouska_skupiny' xpath='/*' />
    <subgroup name='zkouska' />
  </group>
  <group name='zkouska' type='wrapper'>
    <control name='wrapperZkouska' />
    <command type='select' name=''><param type='control' name='seznamSkupin' /></command>
  </group>
</form>";

		/// <summary>
		/// Field initializers run before the constructor body, so this captures the shipped
		/// provider before the constructor replaces Execution.Sql; Dispose puts it back.
		/// </summary>
		private readonly MSSqlProvider _shipped = Execution.Sql;
		private readonly string _connection;

		public GridTests()
		{
			// xUnit builds a new instance for each test, so each test gets its own database:
			// "mrizka" plus the first 8 hex digits of a GUID, for example mrizka3f9a12bc.
			string database = "mrizka" + Guid.NewGuid().ToString("N").Substring(0, 8);
			// Relies on the shipped connection string containing "Initial Catalog=jizdy"; only
			// that text is swapped for the new database name.
			_connection = _shipped.Connections["127.0.0.1_jizdy"].Replace("Initial Catalog=jizdy", "Initial Catalog=" + database);
			// The database does not exist yet, so it is created over a connection to master.
			Sql("create database " + database, _connection.Replace("Initial Catalog=" + database, "Initial Catalog=master"));
			// One batch builds and seeds the schema: two rows of zkouska in group 1 and one row in
			// group 2 with only a name. Identity ids 1, 2, 3 follow the insert order, and both the
			// grid and Rows sort by id.
			Sql(@"CREATE TABLE skupiny (id int NOT NULL PRIMARY KEY, nazev nvarchar(50) NOT NULL)
CREATE TABLE druhy (id int NOT NULL PRIMARY KEY, nazev nvarchar(50) NOT NULL)
CREATE TABLE zkouska (id int IDENTITY(1,1) NOT NULL PRIMARY KEY, skupina int NOT NULL, nazev nvarchar(50) NULL,
  datum datetime NULL, km int NULL, druh int NULL, aktivni bit NULL)
INSERT INTO skupiny VALUES (1, N'Osobní')
INSERT INTO skupiny VALUES (2, N'Nákladní')
INSERT INTO druhy VALUES (1, N'Služební')
INSERT INTO druhy VALUES (2, N'Soukromá')
INSERT INTO zkouska (skupina, nazev, datum, km, druh, aktivni) VALUES (1, N'Praha', '2026-12-01', 120, 1, 1)
INSERT INTO zkouska (skupina, nazev, datum, km, druh, aktivni) VALUES (1, N'Brno', '2026-12-02', 210, 2, 0)
INSERT INTO zkouska (skupina, nazev, datum, km, druh, aktivni) VALUES (2, N'Plzeň', NULL, NULL, NULL, NULL)", _connection);

			// A temporary folder named after the database keeps each test's provider files apart.
			string folder = Path.Combine(Path.GetTempPath(), database);
			Directory.CreateDirectory(folder);
			// The provider configuration names the commands file and a single default connection
			// to the test database. The files are written as .xmlc, while the provider and the
			// form code are given .xml names.
			File.WriteAllText(Path.Combine(folder, "provider.xmlc"), CrpProvider20.Encrypt(
				"<configuration><commands file='prikazy.xml' /><connections><connection name='mrizka' value='" + _connection + "' default='true' /></connections></configuration>"));
			File.WriteAllText(Path.Combine(folder, "prikazy.xmlc"), CrpProvider20.Encrypt(Commands));
			// The grid and form definitions go under Execution.Path, where Dispose deletes them
			// again.
			File.WriteAllText(Execution.Path + "grid.zkouska.xmlc", CrpProvider20.Encrypt(GridXml));
			File.WriteAllText(Execution.Path + "form.zkouska.xmlc", CrpProvider20.Encrypt(FormXml));
			// From here on, every command the form code runs goes to the test database.
			Execution.Sql = new MSSqlProvider(folder, "provider.xml");
		}

		public void Dispose()
		{
			Execution.Sql = _shipped;
			File.Delete(Execution.Path + "grid.zkouska.xmlc");
			File.Delete(Execution.Path + "form.zkouska.xmlc");
		}

		[Fact]
		public void TheGridLoadsEditsSavesInsertsAndDeletesRows()
		{
			Dialogs dialogs = new Dialogs(typeof(void), form => { });
			Run(dialogs, (form, grid) =>
			{
				// header, two rows of the first group, the entry row
				Assert.Equal(4, grid.RowsCount);
				// Cells are addressed [row, column] in GridXml's column order; [2, 4] shows the
				// combo's display text for druh 2 of the second row.
				Assert.Equal("Název", grid[0, 1].ToString());
				Assert.Equal("Praha", grid[1, 1].ToString());
				Assert.Equal("Soukromá", grid[2, 4].ToString());
				Assert.Equal(true, grid[1, 5].Value);

				// Name, km, a date typed as day.month.year, a checkbox toggled by a click (Brno's
				// aktivni from 0 to 1), and combo item index 2, which ends up stored as druh 2.
				Edit(grid, 1, 1, "Praha-západ");
				Edit(grid, 2, 3, "250");
				Edit(grid, 1, 2, "24.12.2026");
				Click(grid, 2, 5);
				Edit(grid, 1, 4, 2);
				Assert.Equal("Praha-západ|2026-12-24 00:00:00.000|120|2|1;Brno|2026-12-02 00:00:00.000|250|2|1", Rows(1));

				// Typing into the entry row (row 3) inserts a record. The grid grows to 5 rows
				// with a new entry row, and the new row's header cell gets a Tag. The stored row
				// has an empty date and km and druh 0.
				Edit(grid, 3, 1, "Ostrava");
				Assert.Equal(5, grid.RowsCount);
				Assert.NotNull(grid[3, 0].Tag);
				Assert.Equal("Praha-západ|2026-12-24 00:00:00.000|120|2|1;Brno|2026-12-02 00:00:00.000|250|2|1;Ostrava|||0|0", Rows(1));

				// Column 6 is the delete column. The click shows the confirmation message, and
				// afterwards the Brno row is gone from both the grid and the table.
				Click(grid, 2, 6);
				Assert.Equal(new[] { "Opravdu chcete smazat vybraný řádek?" }, dialogs.Messages.ToArray());
				Assert.Equal(4, grid.RowsCount);
				Assert.Equal("Praha-západ|2026-12-24 00:00:00.000|120|2|1;Ostrava|||0|0", Rows(1));

				// the other group of the list fills the grid with its rows
				((ListBox)form.Controls["seznamSkupin"]).SelectedIndex = 1;
				// Pumps the messages so the change event loads group 2: the header, Plzeň and the
				// entry row make 3 rows.
				Application.DoEvents();
				Assert.Equal(3, grid.RowsCount);
				Assert.Equal("Plzeň", grid[1, 1].ToString());
			});
		}

		[Fact]
		public void FocusComesBeforeTheEditAndOnlyAChangedValidValueIsSaved()
		{
			Dialogs dialogs = new Dialogs(typeof(void), form => { });
			Run(dialogs, (form, grid) =>
			{
				// The same wrapper that Load registered under the control name from FormXml.
				DataGridWrapper wrapper = (DataGridWrapper)form.Filler.Control("wrapperZkouska");
				List<string> events = new List<string>();
				// The row is read when the event fires. The third Edit clicks the cell the second
				// one already focused, so only two focus entries appear.
				wrapper.OnFocus += (sender, e) => events.Add("focus " + wrapper.Row);
				wrapper.OnEditEnd += (sender, e) => events.Add("saved " + e.Name);

				// 1500 is above the column's maximum of 1000, and "Brno" equals the stored value,
				// so only "Jihlava" reaches the table and km stays 210.
				Edit(grid, 2, 3, "1500");
				Edit(grid, 2, 1, "Brno");
				Edit(grid, 2, 1, "Jihlava");

				// each cell that gets the focus tells the wrapper its row; only the last edit saved
				Assert.Equal(new[] { "focus 2", "focus 2", "saved 2" }, events.ToArray());
				Assert.Equal("Praha|2026-12-01 00:00:00.000|120|1|1;Jihlava|2026-12-02 00:00:00.000|210|2|0", Rows(1));
			});
		}

		/// <summary>
		/// Reads a group's rows straight from the table as "nazev|datum|km|druh|aktivni", joined by
		/// ";" in id order. A null date prints empty and a null aktivni prints 0; other nulls print
		/// empty because DBNull converts to an empty string.
		/// </summary>
		private string Rows(int skupina)
		{
			List<string> rows = new List<string>();
			using (SqlConnection conn = new SqlConnection(_connection))
			{
				conn.Open();
				SqlCommand cmd = new SqlCommand("select nazev, datum, km, druh, aktivni from zkouska where skupina = @skupina order by id", conn);
				cmd.Parameters.AddWithValue("@skupina", skupina);
				using (SqlDataReader rdr = cmd.ExecuteReader())
				{
					while (rdr.Read())
					{
						rows.Add(rdr[0] + "|" + (rdr.IsDBNull(1) ? "" : rdr.GetDateTime(1).ToString("yyyy-MM-dd HH:mm:ss.fff")) + "|" + rdr[2] + "|" + rdr[3] + "|" + (rdr.IsDBNull(4) ? "0" : rdr.GetBoolean(4) ? "1" : "0"));
					}
				}
			}
			return string.Join(";", rows.ToArray());
		}

		/// <summary>
		/// Runs a whole batch as one non-query on its own connection; callers put several
		/// statements in one string.
		/// </summary>
		internal static void Sql(string sql, string connection)
		{
			using (SqlConnection conn = new SqlConnection(connection))
			{
				conn.Open();
				new SqlCommand(sql, conn).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Clicks the cell, opens its editor with F2, enters the text (or picks the combo item)
		/// and confirms with Enter, as a user does.
		/// </summary>
		internal static void Edit(Grid grid, int row, int column, object input)
		{
			Click(grid, row, column);
			Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.F2));
			Control editor = null;
			// The editor is looked for among the grid's child controls after F2; if several match,
			// the last one wins.
			foreach (Control control in grid.Controls)
				if (control is TextBox || control is ComboBox) editor = control;
			Assert.NotNull(editor);
			// An int picks a combo item by index; any other input must be a string and becomes the
			// editor's text.
			if (input is int)
				((ComboBox)editor).SelectedIndex = (int)input;
			else
				editor.Text = (string)input;
			// Enter is raised on the editor itself, and DoEvents lets the grid finish the edit
			// before the caller reads cells.
			Raise(editor, "OnKeyDown", new KeyEventArgs(Keys.Enter));
			Application.DoEvents();
		}

		/// <summary>
		/// Aims at the centre of the cell by adding the widths of the columns and the heights of
		/// the rows before it, assuming the grid shows its first row and column. For example,
		/// column 3 of GridXml gives x = 20 + 120 + 90 + 60 / 2 = 260. Mouse down and then up make
		/// one left click.
		/// </summary>
		internal static void Click(Grid grid, int row, int column)
		{
			int x = 0, y = 0;
			for (int c = 0; c < column; c++) x += grid.Columns[c].Width;
			for (int r = 0; r < row; r++) y += grid.Rows[r].Height;
			Point point = new Point(x + grid.Columns[column].Width / 2, y + grid.Rows[row].Height / 2);
			Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
			Raise(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0));
			Application.DoEvents();
		}

		/// <summary>
		/// Finds Control's protected handler that takes exactly the argument's type, such as
		/// OnKeyDown(KeyEventArgs). Invoke dispatches virtually, so the grid's or editor's own
		/// override runs. If no such overload exists, GetMethod returns null and the call throws.
		/// </summary>
		private static void Raise(Control control, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
				.Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Dialogs start before the form so a dialog raised during Load is caught. Show plus
		/// DoEvents lets Load build the wrapper and fill the grid before check runs. The form is
		/// closed and disposed before the dialogs stop.
		/// </summary>
		private static void Run(Dialogs dialogs, Action<ZkouskaForm, Grid> check)
		{
			Ui.Run(() =>
			{
				dialogs.Start();
				using (ZkouskaForm form = new ZkouskaForm())
				{
					form.Show();
					Application.DoEvents();
					check(form, form.Grid);
					form.Close();
				}
				dialogs.Stop();
			});
		}

		/// <summary>
		/// A list screen as the program builds them: a list of groups and the grid of the picked
		/// group, joined by FormFiller.
		/// </summary>
		private class ZkouskaForm : Form
		{
			/// <summary>
			/// Created along with the form so Run can pass it to the checks; the wrapper only takes
			/// it over in Load.
			/// </summary>
			public readonly Grid Grid = new Grid();
			/// <summary>
			/// Assigned only in Load, so it is null until the form is shown.
			/// </summary>
			public FormFiller Filler;

			public ZkouskaForm()
			{
				ListBox seznam = new ListBox();
				seznam.Name = "seznamSkupin";
				seznam.Bounds = new Rectangle(0, 0, 100, 200);
				Grid.Bounds = new Rectangle(110, 0, 520, 200);
				Controls.Add(seznam);
				Controls.Add(Grid);
				ClientSize = new Size(640, 210);
				// Filling waits for Load. The wrapper is built first and registered under the name
				// the form definition uses, and only then does Select run; after that the grid
				// holds the rows of the first group.
				Load += (sender, e) =>
				{
					DataGridWrapper wrapper = new DataGridWrapper(Grid, "grid.zkouska.xml", "zkouska_grid", "zkouska_grid_update", "zkouska_grid_insert", "zkouska_grid_delete");
					Filler = new FormFiller(this, "form.zkouska.xml");
					Filler.Control("wrapperZkouska", wrapper);
					Filler.Select();
				};
			}
		}
	}
}
