/*
 * Drives Soubor → Seznam firem through the main window and checks companies, employees, divisions
 * and planned reimbursements against the database. Each test queues the texts to type and the
 * Yes/No answers, then Seznam opens the list with a Dialogs that accepts any window: AddItem and
 * NovaPolozka take the next queued texts, SeznamZamestnanec runs _karta and SeznamFirmy runs the
 * test's steps. The constructor empties the tables, so each test starts with no companies, cars or
 * rides. Find, Click, Sql and Rows are shared helpers that other test classes also use.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using FlatControls;
using SG2005;
using SOLNOVO;
using Xunit;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// Soubor → Seznam firem: SeznamFirmy with its companies, employees, divisions and planned
	/// reimbursements, and the employee card SeznamZamestnanec, joined by FormFiller to the shipped
	/// form and grid files, commands and schema on the SQL Server stand-in.
	/// </summary>
	public class FirmyTests
	{
		/// <summary>
		/// One entry per AddItem or NovaPolozka window, taken in the order they open; a window with
		/// nothing queued throws, which Dialogs catches and rethrows.
		/// </summary>
		private readonly Queue<string[]> _texts = new Queue<string[]>();
		/// <summary>
		/// The text NovaPolozka showed before it was overwritten: empty for a new item, the current
		/// name for a rename.
		/// </summary>
		private readonly List<string> _prefilled = new List<string>();
		/// <summary>
		/// By default the employee card is cancelled.
		/// </summary>
		private Action<Form> _karta = karta => Click(karta, "fcmdStorno");

		public FirmyTests()
		{
			Sql("delete from firmy delete from kontakty delete from divize delete from firmy_plan delete from kontakty_zakazy delete from auta delete from jizdy delete from prikazy");
		}

		[Fact]
		public void ACompanyIsAddedEditedSavedAndSeenAgainAndAnEmptyNameAddsNothing()
		{
			// The first name is asked for at once because the list is empty; the blank second name
			// adds nothing.
			_texts.Enqueue(new[] { "Autodíly a.s." });
			_texts.Enqueue(new[] { "  " });
			_texts.Enqueue(new[] { "Doprava s.r.o." });
			Dialogs dialogs = Seznam(seznam =>
			{
				// the empty list asked for the first company at once
				ComboBox firmy = Find<ComboBox>(seznam, "seznamFirem");
				Assert.Equal("Autodíly a.s.", firmy.Text);
				Click(seznam, "fbuttNovaFirma");
				Assert.Equal(1, firmy.Items.Count);
				// the new company is picked and its data shown, though it sorts after the first
				Click(seznam, "fbuttNovaFirma");
				Assert.Equal("Doprava s.r.o.", firmy.Text);
				Assert.Equal("Doprava s.r.o.", Find<TextBox>(seznam, "ftxtNazev").Text);

				Find<TextBox>(seznam, "ftxtNazev").Text = "Doprava Praha s.r.o.";
				Find<TextBox>(seznam, "ftxtAdresa1").Text = "Dlouhá 5";
				Find<TextBox>(seznam, "ftxtAdresa2").Text = "Praha 1";
				Find<TextBox>(seznam, "ftxtAdresa3").Text = "11000";
				Find<RadioButton>(seznam, "radioDPH2").Checked = true;
				// another company is picked: the changes are offered for saving
				firmy.SelectedIndex = 0;
				Find<CheckBox>(seznam, "chRozpoctova").Checked = true;
				Click(seznam, "fcmdOK");
			});
			Seznam(seznam =>
			{
				Assert.Equal("Autodíly a.s.", Find<ComboBox>(seznam, "seznamFirem").Text);
				Assert.True(Find<CheckBox>(seznam, "chRozpoctova").Checked);
				Assert.True(Find<RadioButton>(seznam, "radioDPH1").Checked);
				Find<ComboBox>(seznam, "seznamFirem").SelectedIndex = 1;
				Assert.Equal("Doprava Praha s.r.o.", Find<TextBox>(seznam, "ftxtNazev").Text);
				Assert.Equal("Praha 1", Find<TextBox>(seznam, "ftxtAdresa2").Text);
				Assert.Equal("11000", Find<TextBox>(seznam, "ftxtAdresa3").Text);
				Assert.True(Find<RadioButton>(seznam, "radioDPH2").Checked);
				Assert.False(Find<CheckBox>(seznam, "chRozpoctova").Checked);
				Click(seznam, "fcmdStorno");
			});

			Assert.Equal(new[] { "Došlo ke změnám. Mají se tyto změny uložit ?" }, dialogs.Messages.ToArray());
			// Rows turns the bit rozpoctova into 1 or 0; radioDPH2 stored typceny 1.
			Assert.Equal("Autodíly a.s.|||1|0;Doprava Praha s.r.o.|Dlouhá 5|11000|0|1", Rows("select nazev, adresa1, adresa3, rozpoctova, typceny from firmy order by nazev"));
		}

		[Fact]
		public void ACompanyWithoutDataGoesAtOnceOneWithEmployeesOnlyAfterASecondYes()
		{
			// "Bez dat" is shown first and goes after a single Yes.
			Sql("insert into firmy (nazev) values (N'Bez dat') insert into firmy (nazev) values (N'Stavby a.s.')");
			_texts.Enqueue(new[] { "Jan", "Novák" });
			Dialogs dialogs = Seznam(seznam =>
			{
				// the first company went: the next one is shown with its own data
				Click(seznam, "fbuttSmazatFirmu");
				Assert.Equal("Stavby a.s.", Find<ComboBox>(seznam, "seznamFirem").Text);
				Assert.Equal("Stavby a.s.", Find<TextBox>(seznam, "ftxtNazev").Text);
				Click(seznam, "fcmdPridat");
				// No to the second question keeps the company and its employee
				Click(seznam, "fbuttSmazatFirmu");
				Assert.Equal(1, Find<ListBox>(seznam, "lbZamestnanci").Items.Count);
				Click(seznam, "fbuttSmazatFirmu");
				Assert.Equal(0, Find<ComboBox>(seznam, "seznamFirem").Items.Count);
				Click(seznam, "fcmdStorno");
			}, DialogResult.Yes, DialogResult.Yes, DialogResult.No);

			string smazat = "Má se firma skutečně smazat ? Zároveň se smažou zaměstnanci, střediska, jízdy a firemní auta této firmy.";
			string znovu = "Firma má zaměstnanců: 1, aut: 0, jízd: 0.\nOpravdu chcete vybranou firmu včetně všech uvedených záznamů smazat?";
			Assert.Equal(new[] { smazat, smazat, znovu, smazat, znovu }, dialogs.Messages.ToArray());
			Assert.Equal("0;0", Rows("select count(*) from firmy") + ";" + Rows("select count(*) from kontakty"));
		}

		[Fact]
		public void DivisionsAreAddedRenamedAndOneUsedByACarIsReportedBeforeItIsDeleted()
		{
			Sql("insert into firmy (nazev) values (N'Doprava s.r.o.')");
			_texts.Enqueue(new[] { "Obchod" });
			_texts.Enqueue(new[] { "Servis" });
			_texts.Enqueue(new[] { "Prodej" });
			Dialogs dialogs = Seznam(seznam =>
			{
				ListBox divize = Find<ListBox>(seznam, "listDivize");
				Click(seznam, "DivizeAdd");
				Click(seznam, "DivizeAdd");
				Assert.Equal("Servis", divize.Text);
				divize.SelectedIndex = 0;
				Click(seznam, "DivizeChange");
				Assert.Equal("Prodej", divize.Text);
				// A car of Servis is inserted directly so its deletion reports one use.
				Sql("insert into auta (firma, divize) select firma, id from divize where nazev = N'Servis'");
				divize.SelectedIndex = 1;
				Click(seznam, "DivizeDel");
				Assert.Equal(1, divize.Items.Count);
				Click(seznam, "DivizeDel");
				Assert.Equal(0, divize.Items.Count);
				Click(seznam, "fcmdOK");
			});

			// Two adds start empty; the rename starts with "Obchod", the first item after the two
			// adds.
			Assert.Equal(new[] { "", "", "Obchod" }, _prefilled.ToArray());
			string smazat = "Chcete vybranou divizi opravdu smazat?";
			Assert.Equal(new[] { smazat, "Tato divize je uvedena v autech celkem 1x.Pokud ji vymažete, bude odstraněna i u těchto aut.", smazat }, dialogs.Messages.ToArray());
			// The car's divize is NULL after the delete, which Rows gives as an empty string.
			Assert.Equal("0;", Rows("select count(*) from divize") + ";" + Rows("select divize from auta"));
		}

		[Fact]
		public void PlannedReimbursementsAreAddedEditedAndDeletedInTheGrid()
		{
			Sql("insert into firmy (nazev) values (N'Doprava s.r.o.')");
			Dialogs dialogs = Seznam(seznam =>
			{
				Grid grid = Find<Grid>(seznam, "grid1");
				GridTests.Edit(grid, 1, 1, "2026");
				GridTests.Edit(grid, 1, 2, "15000");
				GridTests.Edit(grid, 2, 1, "2027");
				// Row 1 again: the decimal comma replaces 15000, and the money value reads back
				// with four decimals; row 2 has a year only, so its amount is NULL.
				GridTests.Edit(grid, 1, 2, "18500,50");
				Assert.Equal("2026|18500.5000;2027|", Rows("select rok, castka from firmy_plan order by rok"));
				// The third column of row 2 deletes the row after the question.
				GridTests.Click(grid, 2, 3);
				Click(seznam, "fcmdStorno");
			});

			Assert.Equal(new[] { "Opravdu chcete smazat vybraný řádek?" }, dialogs.Messages.ToArray());
			Assert.Equal("2026|18500.5000", Rows("select rok, castka from firmy_plan"));
		}

		[Fact]
		public void AnEmployeeIsAddedFilledInOnTheCardEditedAndRemovedOnlyWhenNotInUse()
		{
			Sql("insert into firmy (nazev) values (N'Doprava s.r.o.') insert into divize (firma, nazev) select id, N'Obchod' from firmy");
			_texts.Enqueue(new[] { "Jan", "Novák" });
			// No surname, so the card is not opened and nobody is added.
			_texts.Enqueue(new[] { "Eva", "" });
			int karty = 0;
			_karta = karta =>
			{
				// The first card comes from Přidat and is filled; the second from Změnit checks
				// what was saved.
				if (karty++ == 0)
				{
					Find<ComboBox>(karta, "titul").SelectedValue = "Ing.";
					Find<TextBox>(karta, "ftxtAdresa1").Text = "Krátká 1";
					Find<TextBox>(karta, "flatTextBox1").Text = "E-17";
					Find<ComboBox>(karta, "comboDivize").SelectedIndex = 0;
					Find<CheckBox>(karta, "fcheckRidic").Checked = false;
					Find<CheckBox>(karta, "checkPodnikatel").Checked = true;
					DateTimeSlicker prijeti = Find<DateTimeSlicker>(karta, "dtpPrijetiDoPracPom");
					prijeti.Checked = true;
					prijeti.Value = new DateTime(2024, 3, 1);
					Find<CheckBox>(karta, "chSo").Checked = true;
					Find<CheckBox>(karta, "chNe").Checked = true;
					Find<TextBox>(karta, "dallas").Text = "0A1B2C";
					Grid zakazy = Find<Grid>(karta, "gridZakazy");
					GridTests.Edit(zakazy, 1, 1, "1.7.2026");
					GridTests.Edit(zakazy, 1, 3, "dovolená");
				}
				else
				{
					Assert.Equal("Ing.", Find<ComboBox>(karta, "titul").Text);
					Assert.Equal("Obchod", Find<ComboBox>(karta, "comboDivize").Text);
					Assert.False(Find<CheckBox>(karta, "fcheckRidic").Checked);
					Assert.Equal(new DateTime(2024, 3, 1), Find<DateTimeSlicker>(karta, "dtpPrijetiDoPracPom").Value);
					// The end date was never ticked, so it reads back as null.
					Assert.Null(Find<DateTimeSlicker>(karta, "dtpUkonceniPracPom").Value);
					Assert.Equal("dovolená", Find<Grid>(karta, "gridZakazy")[1, 3].ToString());
					Find<TextBox>(karta, "ftxtPrijmeni").Text = "Nováková";
					Find<TextBox>(karta, "ftxtJmeno").Text = "Jana";
				}
				Click(karta, "fcmdOK");
			};
			Dialogs dialogs = Seznam(seznam =>
			{
				ListBox zamestnanci = Find<ListBox>(seznam, "lbZamestnanci");
				Click(seznam, "fcmdPridat");
				Assert.Equal("Novák Jan", zamestnanci.Text);
				Click(seznam, "fcmdZmenit");
				Assert.Equal("Nováková Jana", zamestnanci.Text);
				// without a surname nobody is added
				Click(seznam, "fcmdPridat");
				Assert.Equal(1, zamestnanci.Items.Count);

				// A ride driven by the employee blocks removal; the message counts it.
				Sql("insert into jizdy (ridic) select id from kontakty");
				Click(seznam, "fcmdOdebrat");
				Assert.Equal(1, zamestnanci.Items.Count);
				Sql("delete from jizdy");
				Click(seznam, "fcmdOdebrat");
				Assert.Equal(0, zamestnanci.Items.Count);
				Click(seznam, "fcmdStorno");
			});

			Assert.Equal(2, karty);
			string odebrat = "Má se vybraný zaměstnanec skutečně smazat ?";
			Assert.Equal(new[] { odebrat, "Zaměstnance nelze smazat, je uveden v jízdách (1) a v cestovních příkazech (0).", odebrat }, dialogs.Messages.ToArray());
			Assert.Equal("0;0", Rows("select count(*) from kontakty") + ";" + Rows("select count(*) from kontakty_zakazy"));
		}

		/// <summary>
		/// Opens Soubor → Seznam firem in the main window. The steps drive SeznamFirmy; AddItem and
		/// NovaPolozka get the next texts, SeznamZamestnanec the card's steps.
		/// </summary>
		private Dialogs Seznam(Action<Form> steps, params DialogResult[] answers)
		{
			Dialogs dialogs = new Dialogs(typeof(Form), form =>
			{
				if (form is AddItem || form is NovaPolozka)
				{
					string[] texts = _texts.Dequeue();
					for (int i = 0; i < texts.Length; i++)
					{
						// AddItem has one box per text, ftxtPolozka0 and on; NovaPolozka has the
						// single ftxtNazev.
						TextBox text = Find<TextBox>(form, form is AddItem ? "ftxtPolozka" + i : "ftxtNazev");
						if (form is NovaPolozka) _prefilled.Add(text.Text);
						text.Text = texts[i];
					}
					Click(form, "fcmdOK");
				}
				else if (form is SeznamZamestnanec)
					_karta(form);
				else if (form is SeznamFirmy)
					steps(form);
			});
			// The first menu's second item is Seznam firem.
			return Nabidka(0, 1, dialogs, answers);
		}

		/// <summary>
		/// Clicks the item of a menu of the main window while the dialogs are answered.
		/// </summary>
		internal static Dialogs Nabidka(int menu, int item, Dialogs dialogs, DialogResult[] answers)
		{
			foreach (DialogResult answer in answers)
				dialogs.Answers.Enqueue(answer);
			Ui.Run(() =>
			{
				dialogs.Start();
				// The using disposes the main window after Close, whatever the steps did.
				using (MainForm main = new MainForm())
				{
					main.Show();
					Application.DoEvents();
					main.Menu.MenuItems[menu].MenuItems[item].PerformClick();
					main.Close();
				}
				dialogs.Stop();
			});
			// Rethrown outside Ui.Run, after the timer has stopped.
			if (dialogs.Failure != null) throw dialogs.Failure;
			return dialogs;
		}

		internal static T Find<T>(Form form, string name) where T : Control
		{
			// Searches nested controls too and takes the first match; a missing name throws
			// IndexOutOfRangeException.
			return (T)form.Controls.Find(name, true)[0];
		}

		internal static void Click(Form form, string button)
		{
			Find<Button>(form, button).PerformClick();
			// Runs what the click queued before the next step reads the form.
			Application.DoEvents();
		}

		internal static void Sql(string sql)
		{
			// Takes the current default connection, so it follows a switched database.
			GridTests.Sql(sql, Execution.Sql.Connection().ConnectionString);
		}

		internal static string Rows(string sql)
		{
			List<string> rows = new List<string>();
			using (SqlConnection conn = Execution.Sql.Connection())
			{
				conn.Open();
				using (SqlDataReader rdr = new SqlCommand(sql, conn).ExecuteReader())
				{
					while (rdr.Read())
					{
						string[] values = new string[rdr.FieldCount];
						for (int i = 0; i < values.Length; i++)
							values[i] = rdr.IsDBNull(i) ? "" : rdr.GetValue(i) is bool ? ((bool)rdr.GetValue(i) ? "1" : "0") : Convert.ToString(rdr.GetValue(i), System.Globalization.CultureInfo.InvariantCulture);
						rows.Add(string.Join("|", values));
					}
				}
			}
			return string.Join(";", rows.ToArray());
		}
	}
}
