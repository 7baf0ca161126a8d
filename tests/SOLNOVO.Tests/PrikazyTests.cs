/*
 * Tests the travel-order part of the main window: the contacts tree, the year bar, the order list,
 * the order form with its settlement, and the meal-rate and country dialogs. Each test seeds the
 * database with Sql and opens the window through Prikazy, which runs the travel-order handler by
 * reflection because the menu is disabled. Forms opened by a handler are filled by a Dialogs
 * callback that matches them by type and finds controls by name. After Stop, the collected
 * messages and any Failure are checked, and saved data is checked with Rows, whose expected
 * strings join columns with | and rows with ;.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SOLNOVO;
using Xunit;
using static SOLNOVO.Tests.FirmyTests;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// Cestovní příkazy: the contacts panel (Pracovnici) and the orders of the contact and year it
	/// picks, as MainForm joins them. In TRIAL the menu stays closed; the tests start behind that
	/// check by running the menu's handlers themselves.
	/// </summary>
	public class PrikazyTests
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so this reset and seed run before every
		/// test.
		/// </summary>
		public PrikazyTests()
		{
			Sql("delete from prikazy delete from prikazy_mista delete from prikazy_prubeh delete from prikazy_radky delete from prikazy_spolu "
				+ "delete from auta delete from kontakty delete from divize delete from firmy delete from cp_ucely");
			// The join puts the first contact into the company's division; the second contact gets
			// no division, so the tree lists it under the group for contacts without one.
			Sql("insert into firmy (nazev) values (N'Alfa s.r.o.') "
				+ "insert into divize (firma, nazev) select id, N'Obchod' from firmy "
				+ "insert into kontakty (firma, jmeno, prijmeni, divize) select f.id, N'Jan', N'Novák', d.id from firmy f join divize d on d.firma = f.id "
				+ "insert into kontakty (firma, jmeno, prijmeni) select id, N'Petr', N'Svoboda' from firmy "
				+ "insert into cp_ucely (nazev) values (N'Jednání se zákazníkem')");
		}

		[Fact]
		public void ContactsAreBrowsedByCompanyDivisionAndYearWithTheirOrders()
		{
			// Both orders belong to the contact in the division and fall in the same year. Only
			// the first has a purpose and state 2, so the list shows it as settled and the second
			// as before the trip.
			Sql("insert into prikazy (kontakt, firma, rok, datum, pocatek, jednani, konec, ucel, stav) "
				+ "select k.id, k.firma, 2024, '2024-03-05 00:00:00.000', N'Praha', N'Brno', N'Praha', u.id, 2 from kontakty k, cp_ucely u where k.prijmeni = N'Novák' "
				+ "insert into prikazy (kontakt, firma, rok, datum, pocatek, jednani, konec) "
				+ "select id, firma, 2024, '2024-04-10 00:00:00.000', N'Praha', N'Plzeň', N'Praha' from kontakty where prijmeni = N'Novák'");
			Prikazy(main =>
			{
				TreeView strom = Find<TreeView>(main, "treeView1");
				TreeNode firma = strom.Nodes[0];
				// The group of contacts without a division comes before the division nodes;
				// contacts are shown as surname then first name.
				Assert.Equal("Alfa s.r.o.|Bez útvaru|Svoboda Petr|Obchod|Novák Jan",
					firma.Text + "|" + firma.Nodes[0].Text + "|" + firma.Nodes[0].Nodes[0].Text + "|" + firma.Nodes[1].Text + "|" + firma.Nodes[1].Nodes[0].Text);

				// The list fills only once both a contact and a year are chosen, which is why the
				// contact is selected first.
				strom.SelectedNode = firma.Nodes[1].Nodes[0];
				Find<AlbeLio.CPNavigace>(main, "cpNavigace1").VybratRok(2024);
				ListView prikazy = Find<ListView>(main, "lvPrikazy");
				Assert.Equal(2, prikazy.Items.Count);
				Assert.Equal("05.03.2024|Praha - Brno - Praha|Jednání se zákazníkem|vyúčtován", Radek(prikazy.Items[0]));
				Assert.Equal("10.04.2024|Praha - Plzeň - Praha||před cestou", Radek(prikazy.Items[1]));
				// the years with orders are enabled, and the contact with an order not settled yet
				// gets the icon for it
				Assert.Equal(Color.Black, Rok(main, "2024").ForeColor);
				// A year with no orders for the contact is drawn dark grey.
				Assert.Equal(Color.DarkGray, Rok(main, "2023").ForeColor);
				Assert.Equal(5, firma.Nodes[1].Nodes[0].ImageIndex);
			});
		}

		[Fact]
		public void ADomesticOrderIsCreatedFilledRefusedWithoutAPlaceOrACarAndSaved()
		{
			Sql("insert into auta (firma, znacka, spz, typ, palivo) select id, N'Octavia', N'1A2 3456', 3, 6 from firmy");
			AutaTests.Normy("6,5");
			// the company's agreed meal rates, as Sazby stravného keeps them
			Sql("delete from sjednane insert into sjednane (stravne, sazba5, sazba12, sazba18, kraceni5, kraceni12, kraceni18) select id, 150, 230, 360, 70, 35, 25 from stravne");
			// Svoboda's order made before, at the rates of its day, keeps them
			Sql("insert into prikazy (kontakt, firma, rok, datum, sazba12) select id, firma, 2024, '2024-01-10 00:00:00.000', 217 from kontakty where prijmeni = N'Svoboda'");
			// typeof(Form) makes the callback see every form, so anything other than the order
			// form is ignored.
			Dialogs dialogs = new Dialogs(typeof(Form), form =>
			{
				if (!(form is SOLNOVO.CP.Prikaz)) return;
				Assert.Equal("Alfa s.r.o.", Find<TextBox>(form, "firma").Text);
				Assert.Equal("Novák Jan", Find<TextBox>(form, "zamestnanec").Text);
				// The first OK with no places must be refused with the first expected message.
				Click(form, "buttonOK");
				Find<TextBox>(form, "textPocatekMisto").Text = "Praha";
				Find<TextBox>(form, "textJednaniMisto").Text = "Brno";
				Find<TextBox>(form, "textKonecMisto").Text = "Praha";
				// Transport index 4 with no car is refused with the second message; the saved
				// order later shows transport 5 for this index.
				Find<ComboBox>(form, "comboProstredek").SelectedIndex = 4;
				Find<ComboBox>(form, "comboAuto").SelectedIndex = -1;
				Click(form, "buttonOK");
				Find<ComboBox>(form, "comboAuto").SelectedIndex = 0;
				// The car was inserted with fuel 6, which the form shows as this label.
				Assert.Equal("Nafta", Find<Label>(form, "labelPHM").Text);
				Find<ComboBox>(form, "comboUcely").SelectedIndex = 0;
				Click(form, "buttonOK");
			});
			Prikazy(main =>
			{
				TreeView strom = Find<TreeView>(main, "treeView1");
				// Company, then its division, then the contact in it, as the tree order checked in
				// the first test shows.
				strom.SelectedNode = strom.Nodes[0].Nodes[1].Nodes[0];
				Find<AlbeLio.CPNavigace>(main, "cpNavigace1").VybratRok(2024);
				// Only forms opened between Start and Stop reach the callback.
				dialogs.Start();
				// Called by reflection with a null sender because the menu itself is disabled in
				// TRIAL.
				typeof(MainForm).GetMethod("menuNovyPrikaz_Click", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(main, new object[] { null, EventArgs.Empty });
				dialogs.Stop();
				Assert.Equal("Praha - Brno - Praha", Find<ListView>(main, "lvPrikazy").Items[0].SubItems[2].Text);
			});
			// An assertion that fails inside the callback is kept in Failure and rethrown here, so
			// it fails the test.
			if (dialogs.Failure != null) throw dialogs.Failure;
			Assert.Equal(new[] { "Musíte zadat počáteční místo cesty.", "Musíte zadat vozidlo pro tuto pracovní cestu." }, dialogs.Messages.ToArray());
			// State 1, type 1 and a 12-hour rate of 230 show the new order took the agreed rates
			// inserted above, not 217.
			Assert.Equal("2024|Praha|Brno|Praha|5|Octavia|Jednání se zákazníkem|1|1|230",
				Rows("select p.rok, pocatek, jednani, konec, prostredek, a.znacka, u.nazev, p.stav, p.typ, cast(p.sazba12 as int) from prikazy p "
					+ "left join auta a on a.id = p.auto left join cp_ucely u on u.id = p.ucel where p.pocatek is not null"));
			// The older order, picked out by its empty start place, keeps its own 217.
			Assert.Equal("217", Rows("select cast(sazba12 as int) from prikazy where pocatek is null"));
		}

		[Fact]
		public void AnOrderKeepsSeveralMeetingPlacesNewPurposesAndFellowTravellersWithTheirOrders()
		{
			Sql("insert into prikazy (kontakt, firma, rok, datum, pocatek, jednani, konec) "
				+ "select id, firma, 2024, '2024-04-10 00:00:00.000', N'Praha', N'Brno', N'Praha' from kontakty where prijmeni = N'Novák'");
			Dialogs dialogs = new Dialogs(typeof(Form), form =>
			{
				// Adding a purpose here makes the order's purpose list grow to 2, and the new
				// purpose is the one selected.
				if (form is SOLNOVO.CP.SeznamUcely)
				{
					Find<TextBox>(form, "textNazev").Text = "Školení";
					Click(form, "fcmdPridat");
					Click(form, "fcmdZavrit");
				}
				else if (form is SOLNOVO.CP.MistaJednani)
				{
					// The meeting place is added next to the existing one, so the list shows 2
					// places.
					Find<TextBox>(form, "textMisto").Text = "Olomouc";
					Click(form, "fcmdPridat");
					Click(form, "fcmdZavrit");
				}
				else if (form is SOLNOVO.CP.Spolucestujici)
				{
					// Index 0 is the only other contact, as the text box checked below shows.
					Find<ListBox>(form, "listZamestnanci").SelectedIndex = 0;
					Click(form, "buttonPridat");
					Click(form, "buttonOK");
				}
				else if (form is SOLNOVO.CP.Prikaz)
				{
					Click(form, "buttonUcely");
					ComboBox ucely = Find<ComboBox>(form, "comboUcely");
					Assert.Equal(2, ucely.Items.Count);
					ucely.SelectedIndex = 1;
					Click(form, "buttonMista");
					Assert.True(Find<ListBox>(form, "listMista").Visible);
					Assert.Equal(2, Find<ListBox>(form, "listMista").Items.Count);
					Click(form, "buttonSpolucestujici");
					Assert.Equal("Svoboda Petr", Find<TextBox>(form, "textSpolucestujici").Text);
					Click(form, "buttonOK");
				}
			});
			Prikazy(main =>
			{
				TreeView strom = Find<TreeView>(main, "treeView1");
				strom.SelectedNode = strom.Nodes[0].Nodes[1].Nodes[0];
				Find<AlbeLio.CPNavigace>(main, "cpNavigace1").VybratRok(2024);
				Find<ListView>(main, "lvPrikazy").Items[0].Selected = true;
				dialogs.Start();
				typeof(MainForm).GetMethod("menuOtevritPrikaz_Click", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(main, new object[] { main.Menu.MenuItems[2].MenuItems[4], EventArgs.Empty });
				dialogs.Stop();
				if (dialogs.Failure != null) throw dialogs.Failure;
			});
			Assert.Equal(new[] { "Mají se vytvořit cestovní příkazy pro spolucestující ?" }, dialogs.Messages.ToArray());
			// the fellow traveller got an order of his own with the same places
			Assert.Equal("Novák|Praha|Brno|Praha|Školení;Svoboda|Praha|Brno|Praha|Školení",
				Rows("select k.prijmeni, pocatek, jednani, konec, u.nazev from prikazy p join kontakty k on k.id = p.kontakt "
					+ "left join cp_ucely u on u.id = p.ucel order by p.id"));
			// Both orders list the same two places in the same order, so the places were copied to
			// the fellow traveller's order.
			Assert.Equal("Brno;Olomouc;Brno;Olomouc", Rows("select misto from prikazy_mista order by prikaz, id"));
		}

		/// <summary>
		/// Novák's domestic order of 5 March 2024 by his private car (6 l/100 km, Natural 95) to Brno
		/// and back, with the 2024 rates (140, 212 and 333 Kč, 70, 35 and 25 % per free meal), one
		/// free meal; its course as entered in PrubehCesty.
		/// </summary>
		private static void Objednavka(string odjezd, string prijezd)
		{
			// A second car with fuel 3, used for the order and both legs of its course with
			// transport 6 and 200 km per leg.
			Sql("insert into auta (firma, znacka, spz, typ, palivo) select id, N'Focus', N'2B3 4567', 1, 3 from firmy");
			AutaTests.Normy("6");
			// The first leg starts at the departure and lasts three hours, and the last ends at
			// the arrival and starts three hours earlier. Substring(0, 10) keeps the yyyy-MM-dd
			// part, so the end date is the arrival day at midnight. Callers pass both times in
			// that full format.
			Sql("insert into prikazy (kontakt, firma, rok, datum, hodina, pocatek, jednani, konec, datumkonec, prostredek, auto, "
				+ "sazba5, sazba12, sazba18, kraceni5, kraceni12, kraceni18, jidlo) select k.id, k.firma, 2024, '2024-03-05 00:00:00.000', "
				+ "'" + odjezd + "', N'Praha', N'Brno', N'Praha', '" + prijezd.Substring(0, 10) + " 00:00:00.000', 6, a.id, 140, 212, 333, 70, 35, 25, 1 "
				+ "from kontakty k, auta a where k.prijmeni = N'Novák' "
				+ "insert into prikazy_prubeh (prikaz, odkud, kam, od, do, prostredek, km) select id, N'Praha', N'Brno', '" + odjezd + "', "
				+ "dateadd(hour, 3, '" + odjezd + "'), 6, 200 from prikazy "
				+ "insert into prikazy_prubeh (prikaz, odkud, kam, od, do, prostredek, km) select id, N'Brno', N'Praha', dateadd(hour, -3, '"
				+ prijezd + "'), '" + prijezd + "', 6, 200 from prikazy");
		}

		[Fact]
		public void ADomesticOrderIsSettledFromItsCourseEditedCancelledAndSettledAgain()
		{
			// A departure at 7:00 and an arrival at 20:30 make 13.5 hours.
			Objednavka("2024-03-05 07:00:00.000", "2024-03-05 20:30:00.000");
			Dialogs dialogs = new Dialogs(typeof(Form), form =>
			{
				if (form is SOLNOVO.CP.PrubehCesty)
				{
					Assert.Equal("Brno", Find<SG2005.Grid>(form, "grid1")[2, 1].Value);
					Click(form, "buttonOK");
				}
				else if (form is SOLNOVO.CP.Moznosti)
				{
					Find<ListBox>(form, "lbProstredky").SelectedIndex = 0;
					Click(form, "fcmdOK");
				}

				else if (form is SOLNOVO.CP.Prikaz)
				{
					// the settlement starts once the form has loaded
					for (int i = 0; i < 200 && Find<TextBox>(form, "cpstav").Text != "2"; i++)
					{
						// The loop pumps messages for at most 200 rounds of 10 ms, about two
						// seconds; if the state never becomes 2, the assertions below fail.
						Application.DoEvents();
						System.Threading.Thread.Sleep(10);
					}
					SG2005.Grid radky = Find<SG2005.Grid>(form, "grid3");
					SG2005.Grid celkem = Find<SG2005.Grid>(form, "grid2");
					// 13.5 hours: the rate for 12 to 18 hours less 35 % for the free meal, and
					// 200 km × (5.60 + 6 l × 38.20 / 100) each way
					Assert.Equal(137.8, (double)radky[4, 9].Value, 2);
					// 200 km × 5.60 = 1120 per leg.
					Assert.Equal(1120.0, (double)radky[2, 5].Value, 2);
					// 200 × 6 × 38.20 / 100 = 458.4 per leg.
					Assert.Equal(458.4, (double)radky[2, 6].Value, 2);
					// Two legs of 1120 + 458.4 plus 137.8 give 3294.6.
					Assert.Equal(3294.6, (double)celkem[0, 9].Value, 2);
					// other expenses and an advance
					GridTests.Edit(radky, 4, 11, "100");
					GridTests.Edit(celkem, 1, 9, "3000");
					// 3294.6 plus 100 other expenses is 3394.6, less the advance of 3000, leaving
					// 394.6 to pay.
					Assert.Equal(394.6, (double)celkem[3, 9].Value, 2);
					// a leg added after the first by train, and removed again
					GridTests.Click(radky, 2, 4);
					// The added leg takes two grid rows, 6 becoming 8, and removing it brings the
					// count back to 6.
					Click(form, "buttonRadekPridat");
					Assert.Equal(8, radky.RowsCount);
					GridTests.Click(radky, 4, 4);
					Click(form, "buttonRadekOdebrat");
					Assert.Equal(6, radky.RowsCount);
					// a domestic order keeps its receipt and document numbers in two boxes
					Find<TextBox>(form, "vpDoklad").Text = "Účtenka 15";
					Find<TextBox>(form, "textDokladCislo").Text = "VPD 7";
					// cancelled, then settled again from the same course
					Click(form, "buttonStorno");
					Assert.Equal("1", Find<TextBox>(form, "cpstav").Text);
					// After the cancel, no settlement lines are left, so Rows gives an empty
					// string.
					Assert.Equal("", Rows("select id from prikazy_radky"));
					Click(form, "buttonStorno");
					Assert.Equal("2", Find<TextBox>(form, "cpstav").Text);
					Click(form, "buttonOK");
				}
			});
			Prikazy(main =>
			{
				TreeView strom = Find<TreeView>(main, "treeView1");
				strom.SelectedNode = strom.Nodes[0].Nodes[1].Nodes[0];
				Find<AlbeLio.CPNavigace>(main, "cpNavigace1").VybratRok(2024);
				Find<ListView>(main, "lvPrikazy").Items[0].Selected = true;
				dialogs.Start();
				typeof(MainForm).GetMethod("menuOtevritPrikaz_Click", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(main, new object[] { main.Menu.MenuItems[2].MenuItems[5], EventArgs.Empty });
				dialogs.Stop();
				if (dialogs.Failure != null) throw dialogs.Failure;
				Assert.Equal("vyúčtován", Find<ListView>(main, "lvPrikazy").Items[0].SubItems[4].Text);
			});
			if (dialogs.Failure != null) throw dialogs.Failure;
			// The saved order is settled with the advance and both document boxes in their own
			// columns. The count of 2 lines matches the two legs left after the added one was
			// removed.
			Assert.Equal("2|3000|Účtenka 15|VPD 7|2", Rows("select p.stav, cast(p.zaloha as int), p.doklady, p.dokladcislo, count(*) from prikazy p "
				+ "join prikazy_radky r on r.prikaz = p.id group by p.stav, p.zaloha, p.doklady, p.dokladcislo"));
		}

		[Fact]
		public void TheMealAllowanceFollowsTheHoursOfEachDayLessTheFreeMealsAndTheBalanceIsRounded()
		{
			// hours of the trip → the day's allowance with one free meal (0 free meals in the last); 12 hours
			// are still the 5 to 12 hours' rate
			string[][] pripady = {
				new[] { "2024-03-05 08:00:00.000", "2024-03-05 12:00:00.000", "1", "0" },
				new[] { "2024-03-05 08:00:00.000", "2024-03-05 16:00:00.000", "1", "42" },
				new[] { "2024-03-05 08:00:00.000", "2024-03-05 20:00:00.000", "1", "42" },
				new[] { "2024-03-05 07:00:00.000", "2024-03-05 20:30:00.000", "1", "137.8" },
				new[] { "2024-03-05 03:00:00.000", "2024-03-05 23:00:00.000", "1", "249.75" },
				new[] { "2024-03-05 08:00:00.000", "2024-03-06 14:00:00.000", "0", "424" } };
			// Worked cases: 4 hours earn nothing; 8 and 12 hours give 140 less 70 %, that is 42;
			// 20 hours give 333 less 25 %, that is 249.75. Two days with no free meal give 16
			// hours and 14 hours, each at 212, so 424.
			foreach (string[] pripad in pripady)
			{
				// Objednavka inserts its car and selects from every contact-car pair and every
				// order, so leftovers from the previous case would multiply the rows.
				Sql("delete from prikazy delete from prikazy_prubeh delete from prikazy_radky delete from auta");
				Objednavka(pripad[0], pripad[1]);
				Sql("update prikazy set jidlo = " + pripad[2]);
				// The stored procedure settles the order directly, without the form, and must
				// return 0.
				Assert.Equal("0", Convert.ToString(Execution.Sql.ExecToValue("cp_vyuctovani", Convert.ToInt32(Rows("select id from prikazy")))));
				// The departure is prefixed to both sides so a failing case shows which one it
				// was.
				Assert.Equal(pripad[0] + " " + pripad[3], pripad[0] + " " + Rows("select cast(sum(stravne) as float) from prikazy_radky"));
			}

			// 2 × 200 km by the private car and 424 Kč are 3580.8 Kč; less an advance of 3000.2 the
			// balance of 580.6 is kept, rounded to crowns or to 50 hellers, arithmetically, up or down
			Sql("update prikazy set zaloha = 3000.2");
			// Each rule is rounding, type and expected balance. Rounding 0 keeps 580.6; 1 rounds
			// arithmetically and 2 up, as 581; 3 rounds down, as 580. Type 0 rounds to 50 hellers,
			// so up is 581 and down is 580.5.
			foreach (string pravidlo in new[] { "0|1|580.6", "1|1|581", "3|1|580", "2|0|581", "3|0|580.5" })
			{
				string[] p = pravidlo.Split('|');
				Sql("update prikazy set zaokrouhleni = " + p[0] + ", zaokrtyp = " + p[1]);
				// The totals come from the first row element of the procedure's result, its
				// doplatek attribute.
				System.Xml.XPath.XPathNodeIterator soucty = Execution.Sql.ExecToXPathIterator("cp_radkysum", "/row", Convert.ToInt32(Rows("select id from prikazy")));
				soucty.MoveNext();
				// Parsing and printing with the invariant culture keeps a decimal point, whatever
				// the machine's culture.
				Assert.Equal(pravidlo, p[0] + "|" + p[1] + "|" + Convert.ToDouble(soucty.Current.GetAttribute("doplatek", ""), System.Globalization.CultureInfo.InvariantCulture)
					.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}
		}

		[Fact]
		public void TheMealRateTablesAndTheCountryListAreShownAndTheAgreedRatesSetForEveryPeriod()
		{
			Dialogs dialogs = new Dialogs(typeof(Form), form =>
			{
				if (form is SOLNOVO.CP.Stravne)
				{
					SG2005.Grid zakonne = Find<SG2005.Grid>(form, "gridStravne");
					// the periods 2020 to 2025 and the entry row; 2024: 140, 212 and 333 Kč
					Assert.Equal(8, zakonne.RowsCount);
					// Row 5 holds the period whose rates are 140 in column 3 and 333 in column 5;
					// the values are decimals, hence 140m.
					Assert.Equal(140m, zakonne[5, 3].Value);
					Assert.Equal(333m, zakonne[5, 5].Value);
					Find<TextBox>(form, "s5").Text = "150";
					Find<TextBox>(form, "s12").Text = "230";
					Find<TextBox>(form, "s18").Text = "360";
					Find<TextBox>(form, "k5").Text = "70";
					Find<TextBox>(form, "k12").Text = "35";
					Find<TextBox>(form, "k18").Text = "25";
					// This button applies the six entered values to every period, which the count
					// of 6 rows checked at the end relies on.
					Click(form, "buttonSet07");
					Click(form, "buttonOK");
				}
				else if (form is SOLNOVO.CP.Zeme)
				{
					SG2005.Grid zeme = Find<SG2005.Grid>(form, "grid1");
					Assert.Equal("Česká republika", zeme[1, 1].Value);
					// The first data row is the home country and the list holds over 100
					// countries; the form is closed directly since nothing is saved.
					Assert.True(zeme.RowsCount > 100);
					form.Close();
				}
			});
			Prikazy(main =>
			{
				dialogs.Start();
				// Both handlers run within one Start and Stop, so the callback handles both
				// dialogs.
				typeof(MainForm).GetMethod("menuStravne_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty });
				typeof(MainForm).GetMethod("menuZeme_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty });
				dialogs.Stop();
				if (dialogs.Failure != null) throw dialogs.Failure;
			});
			// Six rows, with 150 as the lowest 5-hour rate and 360 as the highest 18-hour rate,
			// show every period got the entered values.
			Assert.Equal("6|150|360", Rows("select count(*), cast(min(sazba5) as int), cast(max(sazba18) as int) from sjednane"));
		}

		/// <summary>Shows the contacts panel from the travel-order menu, behind its licence check.</summary>
		private static void Prikazy(Action<MainForm> work)
		{
			Ui.Run(() =>
			{
				using (MainForm main = new MainForm())
				{
					main.Show();
					Application.DoEvents();
					// The disabled menu confirms the program runs in TRIAL, so the panel can only
					// be reached through the handler below.
					Assert.False(main.Menu.MenuItems[2].Enabled);
					typeof(MainForm).GetMethod("menuZobrazitCP_Click", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(main, new object[] { null, EventArgs.Empty });
					// Pumping messages lets the panel finish showing before the test works with
					// it.
					Application.DoEvents();
					work(main);
					main.Close();
				}
			});
		}

		private static string Radek(ListViewItem item)
		{
			// Subitems 1 to 4 hold date, route, purpose and state, as the first test's
			// expectations show; subitem 0 is skipped.
			return item.SubItems[1].Text + "|" + item.SubItems[2].Text + "|" + item.SubItems[3].Text + "|" + item.SubItems[4].Text;
		}

		/// <summary>The year's label in the year bar.</summary>
		private static Label Rok(Form main, string rok)
		{
			// The year labels sit two levels down in the year bar, so each child's own controls
			// are searched.
			foreach (Control control in Find<AlbeLio.CPNavigace>(main, "cpNavigace1").Controls)
				foreach (Control label in control.Controls)
					if (label is Label && label.Text == rok) return (Label)label;
			// A year with no label fails the test here with its text, not with a null reference
			// later.
			throw new Exception("no label " + rok);
		}
	}
}
