/*
 * Drives the program's start and its database menus through the main window and checks what they
 * leave on the server, in the saved connection file and in the upgrade files. Each test builds a
 * Dialogs for one window type and its steps; Start then shows MainForm on the UI thread with the
 * Dialogs timer running, so windows opened by Load or by a menu click are worked while their modal
 * loops wait. Dispose rebuilds the connection list after every test: the shipped connection is put
 * back with the value read at construction, every other one is removed, and the list is saved.
 * Control and Click reach a form's private fields by reflection rather than through its control
 * tree.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SOLNOVO;
using SQLUtility;
using XmlServer.Providers;
using Xunit;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// The database at the start: MainForm checks the connection, the tables and the upgrade
	/// scripts through DatabaseManager, and DatabaseConnect makes a new default connection.
	/// Runs against the SQL Server stand-in that the test command starts.
	/// </summary>
	public class DatabaseTests : IDisposable
	{
		private const string Shipped = "127.0.0.1_jizdy";
		/// <summary>
		/// Read when the instance is made, before the test can switch the default connection, so
		/// Dispose and the direct SQL calls always reach the original jizdy database.
		/// </summary>
		private readonly string _shippedValue = Execution.Sql.Connections[Shipped];

		public void Dispose()
		{
			DatabaseManager manager = new DatabaseManager();
			// Re-added first, so a test that switched away from the shipped connection or changed
			// it still ends with it as it was.
			manager.AddConnection(Shipped, _shippedValue);
			foreach (object name in manager.ConnectionArray())
				if (!name.Equals(Shipped)) manager.RemoveConnection((string)name);
			// Writes the restored list back, as the next test reads the connections from
			// mssqlprovider.xml.
			manager.SaveConfigFile();
		}

		[Fact]
		public void TheConnectMenuRefusesBadInputCreatesADatabaseAndPicksAValidOne()
		{
			int shown = 0;
			Dialogs dialogs = new Dialogs(typeof(DatabaseConnect), form =>
			{
				DatabaseConnect d = (DatabaseConnect)form;
				// The first showing tests bad input and creates kniha2; the second, reached
				// because kniha2 fails validation, picks jizdy.
				if (shown++ == 0)
				{
					// With the server box still empty, this gives the first message checked below.
					Click(d, "cmdTestovatPripojeni");
					// Port 1 after the comma; nothing answers there, so the test reports the error
					// checked as the second message.
					Login(d, "127.0.0.1,1");
					Click(d, "cmdTestovatPripojeni");
					Login(d, "127.0.0.1");
					Click(d, "cmdTestovatPripojeni");
					Assert.True(Control<ComboBox>(d, "comboDatabaze").Items.Contains("jizdy"));
					Control<RadioButton>(d, "radioVytvoreniDB").Checked = true;
					Control<TextBox>(d, "txtNovaDatabaze").Text = "kniha2";
					Click(d, "cmdDalsi");
				}
				else
				{
					// the new database has no tables, so the check sends the user back here
					Login(d, "127.0.0.1");
					Click(d, "cmdTestovatPripojeni");
					Control<ComboBox>(d, "comboDatabaze").SelectedItem = "jizdy";
					Click(d, "cmdDalsi");
				}
			});

			Start(dialogs, form =>
			{
				// The first item of the first menu opens DatabaseConnect; the main window staying
				// open shows the second pass ended on a valid database.
				form.Menu.MenuItems[0].MenuItems[0].PerformClick();
				Assert.False(form.IsDisposed);
			});

			Assert.Equal(2, shown);
			Assert.Equal("Nebyl zadán název nebo IP adresa SQL serveru!", dialogs.Messages[0]);
			Assert.StartsWith("Při testu došlo k chybě:", dialogs.Messages[1]);
			Assert.Equal("Test připojení proběhl úspěšně.", dialogs.Messages[2]);
			Assert.StartsWith("Neplatná databáze.", dialogs.Messages[3]);
			// The default goes back to the shipped connection, while kniha2 stays saved as a
			// connection of its own.
			Assert.Equal(Shipped, Execution.Sql.DefaultConnectionName);
			string saved = Execution.Xml.Document("mssqlprovider.xml").OuterXml;
			Assert.Contains("name=\"127.0.0.1_kniha2\"", saved);
			Assert.Contains("Initial Catalog=kniha2;", saved);
			Assert.Contains("kniha2", new UniSqlConnection { Server = "127.0.0.1", UserName = "solnovo", Password = "solnovo" }.AccessibleDatabases());
		}

		[Fact]
		public void ADatabaseWithoutTheTablesIsReportedAtStartAndLeadsToConnect()
		{
			// master has none of the program's tables, so the start reports an invalid database
			// and opens DatabaseConnect.
			new DatabaseManager().AddConnection("127.0.0.1_master", _shippedValue.Replace("Initial Catalog=jizdy", "Initial Catalog=master"));
			bool asked = false;
			Dialogs dialogs = new Dialogs(typeof(DatabaseConnect), form =>
			{
				asked = true;
				// Cancelling without a valid database ends the main window, which the check passed
				// to Start asserts.
				Click(form, "cmdStorno");
			});

			Start(dialogs, form => Assert.True(form.IsDisposed));

			Assert.True(asked);
			Assert.Equal(new[] { "Neplatná databáze. Vytvořte připojení k jiné databázi nebo obnovte aktuální databázi ze zálohy." }, dialogs.Messages.ToArray());
		}

		[Fact]
		public void UpgradeScriptsAboveTheStoredBuildRunInOrderAndAFailureStops()
		{
			// The upgrade list as shipped; it is written back in the finally block so later tests
			// see the real upgrades.
			string update = Execution.Path + "update.xmlc";
			string shipped = File.ReadAllText(update);
			try
			{
				// Both "GO" and "go" separate batches here; one insert, so the table holds one row
				// after this script.
				Encrypted("zkouska2.sql", "CREATE TABLE upgrade_zkouska (id int)\nGO\nINSERT INTO upgrade_zkouska (id) VALUES (2)\ngo\n");
				// The first batch adds row 3 and the second fails on a missing table; the count of
				// 2 below shows the first batch is kept.
				Encrypted("zkouska3.sql", "INSERT INTO upgrade_zkouska (id) VALUES (3)\nGO\nINSERT INTO neni_tabulka (id) VALUES (3)\n");
				// Build 1 is not above the stored build, so its missing file is skipped without
				// error; only build 2 runs.
				Encrypted("update.xml", "<update><sql build=\"1\" name=\"chybi.sql\" /><sql build=\"2\" name=\"zkouska2.sql\" /></update>");

				DatabaseManager manager = new DatabaseManager();
				Assert.False(manager.TestConnection());
				Assert.True(manager.Updated);
				Assert.Equal(1, Count("upgrade_zkouska"));

				// Build 3 fails, so LastError names zkouska3.sql and the list stops there.
				Encrypted("update.xml", "<update><sql build=\"3\" name=\"zkouska3.sql\" /><sql build=\"4\" name=\"zkouska2.sql\" /></update>");
				Assert.True(manager.TestConnection());
				Assert.True(manager.ValidDB);
				Assert.False(manager.Updated);
				Assert.StartsWith("Chyba při spouštění skriptu zkouska3.sql.", manager.LastError);
				Assert.Equal(2, Count("upgrade_zkouska"));

				// Build 5 is above the stored build, so its missing file is reported; the
				// connection itself still tests true.
				Encrypted("update.xml", "<update><sql build=\"5\" name=\"chybi.sql\" /></update>");
				Assert.True(manager.TestConnection());
				Assert.StartsWith("Soubor chybi.sql nebyl nalezen.", manager.LastError);
			}
			finally
			{
				File.WriteAllText(update, shipped);
			}
		}

		[Fact]
		public void ASecondDatabaseIsAddedSwitchedToAndBackAndItsConnectionRemoved()
		{
			// jizdy2 is a server-side copy of jizdy, so it has the tables and passes validation
			// when picked.
			GridTests.Sql("backup database jizdy to disk = 'C:\\kopie.bak' restore database jizdy2 from disk = 'C:\\kopie.bak'", _shippedValue);
			Dialogs dialogs = new Dialogs(typeof(DatabaseConnect), form =>
			{
				Login((DatabaseConnect)form, "127.0.0.1");
				Click(form, "cmdTestovatPripojeni");
				Control<ComboBox>(form, "comboDatabaze").SelectedItem = "jizdy2";
				Click(form, "cmdDalsi");
			});

			Start(dialogs, form =>
			{
				// The fourth item of the first menu lists the saved connections; Pripojeni reads
				// its state.
				MenuItem ulozena = form.Menu.MenuItems[0].MenuItems[3];
				form.Menu.MenuItems[0].MenuItems[0].PerformClick();
				Assert.Equal("127.0.0.1_jizdy2", Execution.Sql.DefaultConnectionName);
				Assert.Equal("127.0.0.1_jizdy|127.0.0.1_jizdy2*", Pripojeni(ulozena));
				ulozena.MenuItems[0].PerformClick();
				Assert.Equal("127.0.0.1_jizdy*|127.0.0.1_jizdy2", Pripojeni(ulozena));
				Assert.Contains("Initial Catalog=jizdy;", Execution.Sql.Connection().ConnectionString);
				// The fourth child follows the two connections and the separator; its first item
				// removes jizdy2, the connection not in use.
				ulozena.MenuItems[3].MenuItems[0].PerformClick();
				Assert.Equal("127.0.0.1_jizdy*", Pripojeni(ulozena));
			});

			Assert.Equal("Test připojení proběhl úspěšně.", dialogs.Messages[0]);
			// The removal is saved, not only taken off the menu.
			Assert.DoesNotContain("jizdy2", Execution.Xml.Document("mssqlprovider.xml").OuterXml);
		}

		[Fact]
		public void TheDatabaseIsBackedUpToAServerFolderRestoredAndAMissingBackupReported()
		{
			// The dialog lists this folder as zalohy and shows it as C:\zalohy\, as checked below.
			Directory.CreateDirectory(Execution.Path + "sqldata/zalohy");
			GridTests.Sql("delete from firmy insert into firmy (nazev) values (N'Před zálohou')", _shippedValue);
			Dialogs dialogs = new Dialogs(typeof(ZalohaDatabaze), form =>
			{
				ListBox slozky = Control<ListBox>(form, "lbSlozky");
				slozky.SelectedItem = "zalohy";
				// ListBox offers no public way to raise a double click, so the protected
				// OnDoubleClick is invoked to open the folder.
				typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(slozky, new object[] { EventArgs.Empty });
				Assert.Equal("C:\\zalohy\\", Control<TextBox>(form, "ftxtSlozka").Text);
				Control<TextBox>(form, "ftxtSoubor").Text = "kniha.bak";
				Click(form, "fcmdZalohovat");
				// Changed after the backup, so the restored name "Před zálohou" proves the restore
				// took effect.
				GridTests.Sql("update firmy set nazev = N'Po záloze'", _shippedValue);
				// With the file box empty, the restore takes the file picked in lbSoubory.
				Control<TextBox>(form, "ftxtSoubor").Text = "";
				Control<ListBox>(form, "lbSoubory").SelectedItem = "kniha.bak";
				Click(form, "fcmdObnovit");
				Control<TextBox>(form, "ftxtSoubor").Text = "chybi.bak";
				Click(form, "fcmdObnovit");
				Click(form, "fcmdZavrit");
			});

			Start(dialogs, form => form.Menu.MenuItems[0].MenuItems[4].PerformClick());

			Assert.Equal("Databáze byla zálohována.", dialogs.Messages[0]);
			Assert.Equal("Databáze byla obnovena ze zálohy.", dialogs.Messages[2]);
			Assert.StartsWith("Chyba při obnově databáze.", dialogs.Messages[4]);
			Assert.Equal(5, dialogs.Messages.Count);
			Assert.Equal("Před zálohou", FirmyTests.Rows("select nazev from firmy"));
		}

		/// <summary>
		/// The saved connections as the menu lists them, the one in use marked with *.
		/// </summary>
		private static string Pripojeni(MenuItem ulozena)
		{
			List<string> nazvy = new List<string>();
			// The separator and the Odebrat submenu are not connections; sorting makes the result
			// independent of menu order.
			foreach (MenuItem item in ulozena.MenuItems)
				if (item.Text != "-" && !item.Text.StartsWith("&Odebrat"))
					nazvy.Add(item.Text + (item.Checked ? "*" : ""));
			nazvy.Sort();
			return string.Join("|", nazvy.ToArray());
		}

		private static void Encrypted(string name, string text)
		{
			// Writes the encrypted copy with a trailing "c", e.g. "update.xml" becomes
			// "update.xmlc", the name the upgrade reads.
			File.WriteAllText(Execution.Path + name + "c", CrpProvider20.Encrypt(text));
		}

		private static int Count(string table)
		{
			using (SqlConnection conn = Execution.Sql.Connection())
			{
				conn.Open();
				return (int)new SqlCommand("select count(*) from " + table, conn).ExecuteScalar();
			}
		}

		private static void Login(DatabaseConnect d, string server)
		{
			Control<TextBox>(d, "txtServer").Text = server;
			Control<RadioButton>(d, "radioAutentifikaceSQL").Checked = true;
			Control<TextBox>(d, "txtUserName").Text = "solnovo";
			Control<TextBox>(d, "txtPassword").Text = "solnovo";
		}

		internal static T Control<T>(Form form, string name)
		{
			// A wrong field name makes GetField return null and GetValue throw
			// NullReferenceException.
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		internal static void Click(Form form, string button)
		{
			Control<Button>(form, button).PerformClick();
		}

		/// <summary>
		/// Shows the main window as Main does, with the dialogs answered while its Load runs.
		/// </summary>
		private static void Start(Dialogs dialogs, Action<MainForm> check)
		{
			Ui.Run(() =>
			{
				// Started before MainForm exists, so dialogs opened during Load are answered too.
				dialogs.Start();
				MainForm form = new MainForm();
				form.Show();
				Application.DoEvents();
				check(form);
				// The check may already have closed the window, as when the start gave up.
				if (!form.IsDisposed) form.Close();
				dialogs.Stop();
				// A failure caught in the steps is rethrown here so the test fails with it.
				if (dialogs.Failure != null) throw dialogs.Failure;
			});
		}
	}

	/// <summary>
	/// Answers the modal windows a job opens: message boxes get OK, or the next of Answers (else Yes)
	/// when they ask Yes or No, and their text is kept; each dialog of the given type is handed to
	/// the test's steps once, when it is the topmost window.
	/// </summary>
	internal sealed class Dialogs
	{
		public readonly List<string> Messages = new List<string>();
		public readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
		public Exception Failure;
		private readonly Type _dialog;
		private readonly Action<Form> _steps;
		private readonly List<Form> _handled = new List<Form>();
		/// <summary>
		/// A Windows Forms timer, so each tick runs on the UI thread, also inside modal loops.
		/// </summary>
		private readonly Timer _timer = new Timer();

		public Dialogs(Type dialog, Action<Form> steps)
		{
			_dialog = dialog;
			_steps = steps;
			// Polls every 50 ms.
			_timer.Interval = 50;
			_timer.Tick += Tick;
		}

		public void Start() { _timer.Start(); }

		public void Stop() { _timer.Stop(); }

		private void Tick(object sender, EventArgs e)
		{
			foreach (Form form in Application.OpenForms)
			{
				// A visible message box that already has a result is closing and is not answered
				// twice.
				if (form.GetType().Name == "MessageBoxForm" && form.Visible && form.DialogResult == DialogResult.None)
				{
					Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
					MessageBoxButtons buttons = (MessageBoxButtons)form.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
					// Anything other than Yes/No gets OK; Yes/No takes the next queued answer, or
					// Yes once the queue is empty.
					form.DialogResult = buttons != MessageBoxButtons.YesNo ? DialogResult.OK : Answers.Count > 0 ? Answers.Dequeue() : DialogResult.Yes;
					// One message box per tick; a dialog under it waits for a later tick.
					return;
				}
			}
			// only the topmost window is worked in, as a user does; a form under a dialog waits, and a
			// dialog closed and shown again (as a reused print preview) is worked again
			Form top = null;
			foreach (Form form in Application.OpenForms)
				if (form.Visible) top = form;
			// With typeof(Form) as the type, every window is handed to the steps.
			if (top != null && _dialog.IsInstanceOfType(top) && !_handled.Contains(top))
			{
				_handled.Add(top);
				// Removed on close, so the same instance shown again is worked again.
				top.Closed += (s, a) => _handled.Remove(top);
				// outside the tick, so that the message boxes the steps open get answered
				top.BeginInvoke(new MethodInvoker(() =>
				{
					try { _steps(top); }
					catch (Exception exc) { Failure = exc; top.Close(); }
				}));
			}
		}
	}
}
