using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SG2005;
using SOLNOVO;
using Xunit;
using static SOLNOVO.Tests.FirmyTests;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// Soubor → Seznam aut: SeznamAuta with its car properties, the other companies of a car
	/// (VyberFirmy), the per-car grids and the documents, joined by FormFiller to form.auta.xml,
	/// the grid files, commands and schema on the SQL Server stand-in. The program runs in TRIAL.
	/// </summary>
	public class AutaTests
	{
		private const string Demo = "V demoverzi je možné pracovat pouze s jedním vozidlem.\nPřidáte-li více vozidel, nezobrazí se Kniha jízd.";
		private readonly Queue<string[]> _texts = new Queue<string[]>();
		private readonly Queue<Action<Form>> _dialogs = new Queue<Action<Form>>();

		public AutaTests()
		{
			Sql("delete from auta delete from auta_firmy delete from auta_tacho delete from auta_nadrz delete from auta_zakazy delete from auta_vyluky "
				+ "delete from auta_naklady delete from auta_upozorneni delete from auta_normy delete from auta_zima delete from auta_dokumenty delete from karty "
				+ "delete from jizdy delete from firmy delete from divize delete from kontakty");
			Sql("insert into firmy (nazev) values (N'Autodíly a.s.') insert into firmy (nazev) values (N'Doprava s.r.o.') "
				+ "insert into divize (firma, nazev) select id, N'Servis' from firmy where nazev = N'Doprava s.r.o.' "
				+ "insert into kontakty (firma, jmeno, prijmeni) select id, N'Jan', N'Novák' from firmy where nazev = N'Doprava s.r.o.'");
		}

		[Fact]
		public void ACarIsAddedFilledInSavedAndSeenAgainAndAnEmptyNameAddsNothing()
		{
			_texts.Enqueue(new[] { "Octavia", "1AB 2345" });
			_texts.Enqueue(new[] { " ", "2B3 4567" });
			_texts.Enqueue(new[] { "Fabia", "" });
			Seznam(auta =>
			{
				// the empty list asked for the first car at once
				Assert.Equal("Octavia 1AB 2345", Find<ComboBox>(auta, "fcmbSeznamAut").Text);
				Find<RadioButton>(auta, "fradioTyp3").Checked = true;
				Assert.Equal("V majetku firmy:", Find<Label>(auta, "label7").Text);
				// the owner company lists its divisions and employees
				Find<ComboBox>(auta, "fcmbVMajetkuFirmy").SelectedIndex = 1;
				Find<ComboBox>(auta, "fcmdAutoZarazenoDo").SelectedIndex = 0;
				Assert.Equal("Servis", Find<ComboBox>(auta, "fcmdAutoZarazenoDo").Text);
				Assert.Equal("Novák Jan", Find<ComboBox>(auta, "fcmdUrcenyRidic").Text);

				// a lorry is described by its axles and weight, not by its engine volume
				Tab(auta, 5);
				Assert.True(Find<TextBox>(auta, "ftxtObjemMotoru").Visible);
				Find<ComboBox>(auta, "fcmbDruh").SelectedValue = "2";
				Assert.False(Find<TextBox>(auta, "ftxtObjemMotoru").Visible);
				Find<TextBox>(auta, "pocetNaprav").Text = "2";
				Find<TextBox>(auta, "hmotnost").Text = "3500";
				// the norms of the technical papers; saving gives the greyed average
				Tab(auta, 1);
				Find<TextBox>(auta, "ftxtSpotreba1").Text = "7,5";
				Find<TextBox>(auta, "ftxtSpotreba2").Text = "5,2";
				Find<TextBox>(auta, "ftxtSpotreba3").Text = "6,1";

				// diesel takes LPG away, petrol gives it back
				Tab(auta, 2);
				Find<CheckBox>(auta, "fcheckLPG").Checked = true;
				Assert.True(Find<GroupBox>(auta, "groupLPG").Visible);
				Find<RadioButton>(auta, "fradioPalivo6").Checked = true;
				Assert.False(Find<CheckBox>(auta, "fcheckLPG").Enabled);
				Assert.False(Find<GroupBox>(auta, "groupLPG").Visible);
				Find<RadioButton>(auta, "fradioPalivo4").Checked = true;
				Find<CheckBox>(auta, "fcheckLPG").Checked = true;
				Find<RadioButton>(auta, "radioLPGbenzin").Checked = true;
				Find<TextBox>(auta, "kmNaBenzin").Text = "12";
				Click(auta, "fcmdOK");
			});
			Dialogs dialogs = Seznam(auta =>
			{
				ComboBox seznam = Find<ComboBox>(auta, "fcmbSeznamAut");
				Assert.True(Find<RadioButton>(auta, "fradioTyp3").Checked);
				Assert.Equal("Doprava s.r.o.", Find<ComboBox>(auta, "fcmbVMajetkuFirmy").Text);
				Assert.Equal("Servis", Find<ComboBox>(auta, "fcmdAutoZarazenoDo").Text);
				Assert.Equal("Novák Jan", Find<ComboBox>(auta, "fcmdUrcenyRidic").Text);
				Assert.Equal("Nákladní automobil", Find<ComboBox>(auta, "fcmbDruh").Text);
				Assert.Equal("7,5", Find<TextBox>(auta, "ftxtSpotreba1").Text);
				Assert.Equal("6,27", Find<TextBox>(auta, "ftxtSpotrebaTotal").Text);
				Assert.True(Find<RadioButton>(auta, "fradioPalivo4").Checked);
				Tab(auta, 2);
				Assert.True(Find<GroupBox>(auta, "groupLPG").Visible);
				Assert.Equal("12", Find<TextBox>(auta, "kmNaBenzin").Text);

				Click(auta, "fbuttNoveAuto");
				Assert.Equal(1, seznam.Items.Count);
				Click(auta, "fbuttNoveAuto");
				Assert.Equal("Fabia ", seznam.Text);
				Find<ComboBox>(auta, "fcmbVMajetkuFirmy").SelectedIndex = 0;
				Assert.Equal("Majitel auta je z firmy:", Find<Label>(auta, "label7").Text);
				Assert.Equal(0, Find<ComboBox>(auta, "fcmdUrcenyRidic").Items.Count);
				// another car is picked: the changes are offered for saving
				seznam.SelectedIndex = 1;
				Click(auta, "fcmdStorno");
			});

			Assert.Equal(new[] { Demo, "Došlo ke změnám. Mají se tyto změny uložit ?" }, dialogs.Messages.ToArray());
			Assert.Equal("Fabia||1|Autodíly a.s.|1|||||3|0|1|;Octavia|1AB 2345|3|Doprava s.r.o.|2|2|3500|7.5|6.27|4|1|1|12",
				Rows("select znacka, spz, typ, f.nazev, druh, napravy, hmotnost, spotreba1, spotreba, palivo, lpg, lpgjizda, lpgkm from auta a join firmy f on f.id = a.firma order by znacka"));
		}

		[Fact]
		public void ACarWithTripsKeepsItsTypeAndIsNotDeletedWhileOneWithoutTripsIs()
		{
			Sql("insert into auta (znacka, spz) values (N'Octavia', N'1AB 2345') insert into auta (znacka, spz, druh) values (N'Transit', N'2C3 4567', null) "
				+ "insert into jizdy (auto) select id from auta where znacka = N'Octavia' "
				+ "insert into auta_tacho (auto, stav) select id, 1000 from auta where znacka = N'Transit'");
			Seznam(auta =>
			{
				Assert.False(Find<RadioButton>(auta, "fradioTyp3").Enabled);
				Assert.False(Find<Button>(auta, "fbuttSmazatAuto").Enabled);
				// a car without a kind is described by its axles and weight
				Find<ComboBox>(auta, "fcmbSeznamAut").SelectedIndex = 1;
				Assert.True(Find<RadioButton>(auta, "fradioTyp3").Enabled);
				Tab(auta, 5);
				Assert.True(Find<TextBox>(auta, "hmotnost").Visible);
				Click(auta, "fbuttSmazatAuto");
				Assert.Equal("Octavia 1AB 2345", Find<ComboBox>(auta, "fcmbSeznamAut").Text);
				Assert.False(Find<Button>(auta, "fbuttSmazatAuto").Enabled);
				Click(auta, "fcmdStorno");
			});

			Assert.Equal("Octavia;0", Rows("select znacka from auta") + ";" + Rows("select count(*) from auta_tacho"));
		}

		[Fact]
		public void InTrialTheFormWarnsThatOnlyOneCarIsUsable()
		{
			Sql("insert into auta (znacka, spz) values (N'Octavia', N'1AB 2345')");
			Assert.Equal(new[] { Demo }, Seznam(auta => Click(auta, "fcmdStorno")).Messages.ToArray());
		}

		[Fact]
		public void AnotherCompanyIsAddedThroughVyberFirmyAndRemoved()
		{
			Sql("insert into auta (znacka, spz, firma) select N'Octavia', N'1AB 2345', id from firmy where nazev = N'Autodíly a.s.'");
			_dialogs.Enqueue(volba => Click(volba, "fcmdStorno"));
			_dialogs.Enqueue(volba =>
			{
				Find<ListBox>(volba, "lbFirmy").SelectedIndex = 1;
				Click(volba, "fcmdOK");
			});
			Seznam(auta =>
			{
				Find<CheckBox>(auta, "chViceFirem").Checked = true;
				Assert.True(Find<GroupBox>(auta, "groupSeznamFirem").Visible);
				ListBox firmy = Find<ListBox>(auta, "lbSeznamFirem");
				// cancelled, nothing is added
				Click(auta, "fcmdPridat");
				Assert.Equal(0, firmy.Items.Count);
				Click(auta, "fcmdPridat");
				Assert.Equal("Doprava s.r.o.", firmy.Text);
				Assert.Equal("Doprava s.r.o.", Rows("select f.nazev from auta_firmy af join firmy f on f.id = af.firma"));
				Click(auta, "fcmdOdebrat");
				Assert.Equal(0, firmy.Items.Count);
				Click(auta, "fcmdOK");
			});

			Assert.Equal("0;1", Rows("select count(*) from auta_firmy") + ";" + Rows("select vicefirem from auta"));
		}

		[Fact]
		public void EachGridOfTheCarAddsEditsAndDeletesARow()
		{
			Sql("insert into auta (znacka, spz, typ) values (N'Octavia', N'1AB 2345', 3) "
				+ "insert into karty (provider, cislo, auto) select N'CCS', N'7081234500001', id from auta");
			Seznam(auta =>
			{
				Find<RadioButton>(auta, "fradioSledovatStavNadrze").Checked = true;
				Grids(auta, 4, "gridTachometr", "auta_tacho", "datum, stav", "12500,5", "12/01/2026 00:00:00|12500.5");
				Grids(auta, 3, "gridNadrz", "auta_nadrz", "datum, stav", "42,5", "12/01/2026 00:00:00|42.5");
				// a letter typed on a cell starts its edit and runs no button of the form (&Smazat auto)
				Grid nadrz = Find<Grid>(auta, "gridNadrz");
				GridTests.Click(nadrz, 1, 2);
				Message znak = Message.Create(nadrz.Handle, 0x102, (IntPtr)'s', IntPtr.Zero);
				if (nadrz.PreProcessControlMessage(ref znak) != PreProcessControlState.MessageProcessed)
					typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(nadrz, new object[] { znak });
				Application.DoEvents();
				Assert.Contains(nadrz.Controls.Cast<Control>(), editor => editor is TextBox && editor.Text == "s");
				Grids(auta, 9, "gridZakazy", "auta_zakazy", "datumod, datumdo", "24.12.2026", "12/01/2026 00:00:00|12/24/2026 00:00:00");
				Grids(auta, 8, "gridNeuzivani", "auta_vyluky", "datumod, datumdo", "24.12.2026", "12/01/2026 00:00:00|12/24/2026 00:00:00");
				Grids(auta, 6, "gridNaklady", "auta_naklady", "datum, popis", "pneumatiky", "12/01/2026 00:00:00|pneumatiky");
				Grids(auta, 7, "gridUpozorneni", "auta_upozorneni", "datum, popis", "STK", "12/01/2026 00:00:00|STK");
				// the norms of driving and of engine hours share their update and delete
				Find<RadioButton>(auta, "radioRozsirena").Checked = true;
				Find<CheckBox>(auta, "checkLetniZimni").Checked = true;
				Grids(auta, 1, "gridJizda", "auta_normy", "nazev, letni, typ", "6,5", "1.12.2026|6.5|0");
				Grids(auta, 1, "gridMotohodiny", "auta_normy", "nazev, letni, typ", "4", "1.12.2026|4|1");
				Grids(auta, 1, "gridPrechody", "auta_zima", "rok, datumjaro", "1.4.2026", "2026|04/01/2026 00:00:00");

				// fuel cards come from the imports: they are edited and deleted only
				Tab(auta, 10);
				Grid karty = Find<Grid>(auta, "grid1");
				Assert.Equal(2, karty.RowsCount);
				GridTests.Edit(karty, 1, 2, "31.12.2027");
				Assert.Equal("7081234500001|12/31/2027 00:00:00", Rows("select cislo, platnost from karty"));
				GridTests.Click(karty, 1, 4);
				Assert.Equal(1, karty.RowsCount);
				Click(auta, "fcmdOK");
			});

			Assert.Equal("0", Rows("select count(*) from karty"));
		}

		[Fact]
		public void ADocumentIsAttachedReplacedAndStartedFromItsStoredPath()
		{
			Sql("insert into auta (znacka, spz) values (N'Octavia', N'1AB 2345')");
			string folder = Path.Combine(Path.GetTempPath(), "dokumenty" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(folder);
			string tp = Path.Combine(folder, "tp.pdf"), otevrit = Path.Combine(folder, "otevrit.sh");
			File.WriteAllText(tp, "%PDF");
			File.WriteAllText(otevrit, "#!/bin/sh\necho otevreno > \"$0.txt\"\n");
			System.Diagnostics.Process.Start("chmod", "+x " + otevrit).WaitForExit();
			_dialogs.Enqueue(dialog => Open(dialog, tp));
			_dialogs.Enqueue(dialog => Open(dialog, otevrit));
			Seznam(auta =>
			{
				Tab(auta, 11);
				Grid dokumenty = Find<Grid>(auta, "gridDoc");
				Click(auta, "buttonNewDoc");
				Assert.Equal(tp, dokumenty[1, 2].ToString() + dokumenty[1, 1].ToString());
				GridTests.Click(dokumenty, 1, 4);
				Assert.Equal(otevrit, Rows("select cesta + nazev from auta_dokumenty"));
				GridTests.Click(dokumenty, 1, 1);
				for (int i = 0; i < 100 && !File.Exists(otevrit + ".txt"); i++)
					System.Threading.Thread.Sleep(50);
				Click(auta, "fcmdStorno");
			});

			Assert.Equal("otevreno\n", File.ReadAllText(otevrit + ".txt"));
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Adds a row to the grid on the tab by entering its first column, enters the second one,
		/// checks the row in the table and deletes it with the grid's last column.
		/// </summary>
		private static void Grids(Form auta, int tab, string name, string table, string columns, string second, string expected)
		{
			Tab(auta, tab);
			Grid grid = Find<Grid>(auta, name);
			Assert.True(grid.Visible, name);
			GridTests.Edit(grid, 1, 1, grid[0, 1].ToString() == "Rok" ? "2026" : "1.12.2026");
			GridTests.Edit(grid, 1, 2, second);
			Assert.Equal(expected, Rows("select " + columns + " from " + table));
			GridTests.Click(grid, 1, grid.ColumnsCount - 1);
			Assert.Equal("0", Rows("select count(*) from " + table));
		}

		/// <summary>
		/// Soubor → Seznam aut as a user gives the car shown its consumption: the norms of its
		/// technical papers on the Spotřeba tab, then OK.
		/// </summary>
		internal static void Normy(params string[] normy)
		{
			Nabidka(0, 2, new Dialogs(typeof(SeznamAuta), auta =>
			{
				Tab(auta, 1);
				for (int i = 0; i < normy.Length; i++)
					Find<TextBox>(auta, "ftxtSpotreba" + (i + 1)).Text = normy[i];
				Click(auta, "fcmdOK");
			}), new DialogResult[0]);
		}

		private static void Tab(Form auta, int index)
		{
			Find<TabControl>(auta, "tabControl1").SelectedIndex = index;
			Application.DoEvents();
		}

		/// <summary>
		/// Picks the file in the program's open-file dialog as a user does: its name, then Open.
		/// </summary>
		internal static void Open(Form dialog, string file)
		{
			List<Control> controls = new List<Control> { dialog };
			for (int i = 0; i < controls.Count; i++)
				foreach (Control child in controls[i].Controls)
					controls.Add(child);
			foreach (Control control in controls)
				if (control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
					control.Text = file;
			foreach (Control control in controls)
				if (control is Button && control.Text == "Open")
					((Button)control).PerformClick();
		}

		/// <summary>
		/// Opens Soubor → Seznam aut in the main window. The steps drive SeznamAuta; AddItem gets
		/// the next texts, VyberFirmy and the file dialogs the next of the dialog steps.
		/// </summary>
		private Dialogs Seznam(Action<Form> steps)
		{
			return Nabidka(0, 2, new Dialogs(typeof(Form), form =>
			{
				if (form is AddItem)
				{
					string[] texts = _texts.Dequeue();
					for (int i = 0; i < texts.Length; i++)
						Find<TextBox>(form, "ftxtPolozka" + i).Text = texts[i];
					Click(form, "fcmdOK");
				}
				else if (form is SeznamAuta)
					steps(form);
				else if (form is VyberFirmy || form.GetType().Assembly == typeof(Form).Assembly)
					_dialogs.Dequeue()(form);
			}), new DialogResult[0]);
		}
	}
}
