/*
 * Tests the log book grid as the main window opens it. Each test seeds the tables through Sql,
 * FiremniAuto and Jizda, and opens the book on one month with KnihaJizd. It then works the grid
 * with GridTests.Click and Edit, the menu through Akce, the context menu, keys through Klavesa and
 * calendar days through Den, answering the dialogs in a steps callback. Results are read from grid
 * cells, the RowStyle in a row's Tag, the status bar, the messages caught by Dialogs, and rows
 * queried from the tables. FiremniAuto and Jizda insert rows for every car, and the licence test
 * shows that more than one car keeps the book from opening.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SG2005;
using SOLNOVO;
using Xunit;
using static SOLNOVO.Tests.FirmyTests;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// Kniha jízd → Zobrazit knihu jízd: the log book (Jizdy) as MainForm drives it (company, car,
	/// year and month on the left, the edit menu, the status bar), its dialogs and the commands on
	/// the SQL Server stand-in, for March 2024. The program runs in TRIAL, so each test has one car.
	/// Columns of a company car: 1 purpose, 2 route, 3 length, 4 times, 5 odometer, 6 tank,
	/// 7 expenses, 8 purchase, 10 driver; a day's pair of rows starts at row 2 × day.
	/// </summary>
	public class JizdyTests
	{
		/// <summary>
		/// Clears every table the tests touch and seeds one company with two contacts. The driver
		/// combo shows the first contact as item 1 and the second as item 2, as the driver tests
		/// show.
		/// </summary>
		public JizdyTests()
		{
			Sql("delete from jizdy delete from trasy delete from auta delete from auta_firmy delete from auta_tacho delete from auta_nadrz "
				+ "delete from auta_zakazy delete from auta_vyluky delete from kontakty delete from kontakty_zakazy delete from firmy");
			Sql("insert into firmy (nazev) values (N'Alfa s.r.o.') "
				+ "insert into kontakty (firma, jmeno, prijmeni) select id, N'Jan', N'Novák' from firmy "
				+ "insert into kontakty (firma, jmeno, prijmeni) select id, N'Petr', N'Svoboda' from firmy");
		}

		/// <summary>A company car: 6.5 l/100 km, leaving at 7:30 with 30 minutes' breaks.</summary>
		private static void FiremniAuto()
		{
			// Sets up the car the expected values count from: departure at 7:30, a 30-minute
			// break, and an odometer of 10000 and a tank of 40 l at the start of the month.
			Sql("insert into auta (firma, znacka, spz, typ, palivo, sledovani, casvyjezdu, casprestavky) "
				+ "select id, N'Octavia', N'1A2 3456', 3, 6, 2, '2024-01-01 07:30:00.000', '2024-01-01 00:30:00.000' from firmy "
				+ "insert into auta_tacho (auto, datum, stav) select id, '2024-03-01 00:00:00.000', 10000 from auta "
				+ "insert into auta_nadrz (auto, datum, stav) select id, '2024-03-01 00:00:00.000', 40 from auta");
			AutaTests.Normy("6,5");
		}

		/// <summary>A stored trip of the car on a day of March 2024, departing at the hour given.</summary>
		private static void Jizda(int den, int hodina, string trasa, int delka)
		{
			// For example, den 4 and hodina 8 give literals for day 04 at midnight and at 08:00;
			// the trip arrives one hour later.
			string datum = string.Format("'2024-03-{0:00} 00:00:00.000'", den);
			string cas = string.Format("'2024-03-{0:00} {1:00}:00:00.000'", den, hodina);
			// Inserts one trip for each row of auta, with purpose 2 and the car's company.
			Sql("insert into jizdy (firma, auto, datum, zacatek, odjezd, prijezd, ucel, trasa, delka) select firma, id, " + datum + ", " + cas + ", "
				+ cas + ", dateadd(hour, 1, " + cas + "), 2, N'" + trasa + "', " + delka + " from auta");
		}

		[Fact]
		public void AMonthShowsDaysWeekendsHolidaysBannedDaysAndTheStatesCarriedOver()
		{
			FiremniAuto();
			// The states move to the previous month (9000 km, 50 l) together with a 100 km trip
			// there, so the shown month must carry them over. Days 20 and 21 are banned for the
			// car.
			Sql("update auta_tacho set datum = '2024-02-01 00:00:00.000', stav = 9000 update auta_nadrz set datum = '2024-02-01 00:00:00.000', stav = 50 "
				+ "insert into jizdy (firma, auto, datum, zacatek, trasa, delka) select firma, id, '2024-02-28 00:00:00.000', '2024-02-28 08:00:00.000', N'Únor', 100 from auta "
				+ "insert into auta_zakazy (auto, datumod, datumdo) select id, '2024-03-20 00:00:00.000', '2024-03-21 00:00:00.000' from auta");
			Jizda(4, 8, "Praha, Kladno", 200);
			KnihaJizd((main, jizdy, grid) =>
			{
				Assert.Equal(" Alfa s.r.o. - Octavia 1A2 3456 - 3.2024", Find<Label>(jizdy, "label1").Text);
				// Day d starts at row 2 × d: row 2 is day 1, row 40 is day 20 (banned and
				// read-only), row 44 is day 22 and row 58 is day 29.
				Assert.Equal("Pá 1.3.", grid[2, 0].Value);
				Assert.Equal(DayType.WorkDay, Styl(grid, 2).DayStyle);
				Assert.Equal(DayType.WeekDay, Styl(grid, 4).DayStyle);
				// Good Friday, the 29th
				Assert.Equal(DayType.WeekDay, Styl(grid, 58).DayStyle);
				Assert.Equal(EditType.ReadOnly, Styl(grid, 40).EditStyle);
				Assert.False(grid[40, 2].DataModel.EnableEdit);
				Assert.Equal(EditType.Editable, Styl(grid, 44).EditStyle);
				// odometer and tank from February: 9000 + 100 km, 50 l − 6.5 l
				Assert.Equal(9100, grid[8, 5].Value);
				Assert.Equal(9300, grid[9, 5].Value);
				// The tank after day 4: 43.5 − 200 × 6.5 / 100 = 30.5.
				Assert.Equal(43.5, (double)grid[8, 6].Value, 2);
				Assert.Equal(30.5, (double)grid[9, 6].Value, 2);

				// Easter Monday 2024 is 1 April, the day after Easter Sunday on 31 March
				Find<AlbeLio.CymeTix>(main, "cymeTix").VybratMesic(4);
				Assert.Equal("Po 1.4.", grid[2, 0].Value);
				Assert.Equal(DayType.WeekDay, Styl(grid, 2).DayStyle);
				Assert.Equal(DayType.WorkDay, Styl(grid, 4).DayStyle);
			});
		}

		[Fact]
		public void TripsAreEnteredWithTimesOdometerTankExpensesAndTheirStatistics()
		{
			FiremniAuto();
			KnihaJizd((main, jizdy, grid) =>
			{
				// Day 4 is rows 8 (departure) and 9 (arrival). The route and length give the times
				// from the car's 7:30 departure, the odometer 10000 → 10120, and the tank 40 − 120
				// × 6.5 / 100 = 32.2, with the 7.8 l used shown in column 7.
				GridTests.Edit(grid, 8, 2, "Praha, Kladno");
				GridTests.Edit(grid, 8, 3, "120");
				Assert.Equal("07:30|09:30", Cas(grid, 8));
				Assert.Equal(10000, grid[8, 5].Value);
				Assert.Equal(10120, grid[9, 5].Value);
				Assert.Equal(32.2, (double)grid[9, 6].Value, 2);
				Assert.Equal(7.8, (double)grid[8, 7].Value, 2);
				// Purpose item 2 and driver item 1 are stored as ucel 2 and the first contact, as
				// the final row check shows.
				GridTests.Edit(grid, 8, 1, 2);
				GridTests.Edit(grid, 8, 10, 1);

				// a second trip of the day follows the first after the break
				Akce(main, 6);
				GridTests.Edit(grid, 10, 2, "Kladno, Praha");
				GridTests.Edit(grid, 10, 3, "120");
				// 10:00 is the first trip's 09:30 arrival plus the 30-minute break; the odometer
				// goes on to 10240.
				Assert.Equal("10:00|12:00", Cas(grid, 10));
				Assert.Equal(10240, grid[11, 5].Value);
				GridTests.Edit(grid, 10, 8, "45");
				GridTests.Edit(grid, 11, 8, "1800");
				// 45 l bought after the second trip: 32.2 − 7.8 + 45 = 69.4 l in the tank.
				Assert.Equal(69.4, (double)grid[11, 6].Value, 2);
				Assert.Equal(312m, grid[11, 7].Value);

				StatusBar status = Find<StatusBar>(main, "statusBar");
				// 120 + 120 = 240 km; 45 l over 240 km is 18.75 l/100 km, and 18.75 / 6.5 is 288 %
				// of the norm.
				Assert.Equal("V měsíci najeto: 240 km", status.Panels[2].Text);
				Assert.Equal("Průměrná spotřeba v roce: 18,75 l/100 km", status.Panels[3].Text);
				Assert.Equal(" = 288 % normy / 288 % předpokládané spotřeby", status.Panels[4].Text);
			});
			Assert.Equal("2024-03-04|07:30|09:30|2|Praha, Kladno|120|Novák||;2024-03-04|10:00|12:00||Kladno, Praha|120||45|1800",
				Rows("select convert(nvarchar(10), j.datum, 120), convert(nvarchar(5), odjezd, 108), convert(nvarchar(5), prijezd, 108), ucel, trasa, delka, "
					+ "k.prijmeni, mnozstvi, cast(cena as int) from jizdy j left join kontakty k on k.id = j.ridic order by zacatek"));
		}

		[Fact]
		public void APrivateCarsTripIsReimbursedWithTheTrailerIncreaseAndAPrivateTripIsNot()
		{
			// A car of typ 1 with privesne set and a norm of 6 l/100 km, set up here instead of
			// with FiremniAuto.
			Sql("insert into auta (firma, znacka, spz, typ, palivo, privesne) select id, N'Focus', N'2B3 4567', 1, 3, 1 from firmy");
			AutaTests.Normy("6");
			KnihaJizd((main, jizdy, grid) =>
			{
				// columns: 6 reimbursement and the fuel price, 8 driver, 9 trailer
				GridTests.Edit(grid, 8, 2, "Praha, Beroun");
				GridTests.Edit(grid, 8, 3, "100");
				// 100 km × (5.60 + 6 l × 38.20 / 100)
				Assert.Equal(789.2m, grid[8, 6].Value);
				Assert.Equal(38.2m, grid[9, 6].Value);
				GridTests.Click(grid, 8, 9);
				// Ticking the trailer column raises the reimbursement by 84, to 873.2, which the
				// status bar then sums.
				Assert.Equal(873.2m, grid[8, 6].Value);
				Assert.Equal("Součet náhrad: 873,20 Kč", Find<StatusBar>(main, "statusBar").Panels[2].Text);
				// Purpose item 1 empties the reimbursement, and the table keeps neither
				// reimbursement nor fuel price.
				GridTests.Edit(grid, 8, 1, 1);
				Assert.Null(grid[8, 6].Value);
			});
			Assert.Equal("1|1||", Rows("select ucel, prives, nahrada, cena_phm from jizdy"));
		}

		[Fact]
		public void ABannedDriverIsRefusedAndNotSaved()
		{
			FiremniAuto();
			// The second contact is banned on day 12, the day of the only trip (row 24).
			Sql("insert into kontakty_zakazy (kontakt, datumod, datumdo) select id, '2024-03-12 00:00:00.000', '2024-03-12 00:00:00.000' from kontakty where prijmeni = N'Svoboda'");
			Jizda(12, 8, "Praha, Kladno", 50);
			Dialogs dialogs = KnihaJizd((main, jizdy, grid) =>
			{
				// Driver item 2 is the banned contact: the cell falls back to 0, the message is
				// shown and no driver is stored.
				GridTests.Edit(grid, 24, 10, 2);
				Assert.Equal(0, grid[24, 10].Value);
			});
			Assert.Equal(new[] { "Řidič Petr Svoboda nesmí dne 12.03.2024 řídit." }, dialogs.Messages.ToArray());
			Assert.Equal("", Rows("select ridic from jizdy"));
		}

		[Fact]
		public void TripsAreCopiedPastedReturnedReversedCutAndDeletedFromTheMenuAndItsKeys()
		{
			FiremniAuto();
			Jizda(4, 8, "Praha, Kladno", 120);
			// the car's log book closed on 1 March: its trip is not cut
			Jizda(1, 8, "Praha, Beroun", 30);
			Sql("update auta set uzaverka = '2024-03-01 00:00:00.000'");
			Dialogs dialogs = KnihaJizd((main, jizdy, grid) =>
			{
				// Row 2 is day 1, inside the closed period, so item 2 on it gives the first
				// message.
				GridTests.Click(grid, 2, 2);
				Akce(main, 2);
				// Item 3 on day 4 and item 4 on day 5 (row 10) put a copy of the trip on day 5.
				// Item 8 then adds its return as a second pair of rows on day 5, at row 12.
				GridTests.Click(grid, 8, 2);
				Akce(main, 3);
				GridTests.Click(grid, 10, 2);
				Akce(main, 4);
				// the return trip of the 5th leaves when the trip arrived, the other way round
				Akce(main, 8);
				Assert.Equal("Kladno; Praha", grid[12, 2].Value);
				Assert.Equal("09:00|11:00", Cas(grid, 12));
				// Ctrl+B on row 8 turns the day 4 trip's route round as well.
				Klavesa(grid, Keys.Control | Keys.B, 8);
				Assert.Equal("Kladno; Praha", grid[8, 2].Value);
				// Item 2 takes the reversed trip away from day 4, and item 4 puts it at row 14,
				// which is day 6 now that day 5 has two pairs.
				GridTests.Click(grid, 8, 2);
				Akce(main, 2);
				GridTests.Click(grid, 14, 2);
				Akce(main, 4);
				// Ctrl+Delete on row 10 asks for confirmation and removes the 08:00 copy on day 5,
				// leaving its return trip.
				Klavesa(grid, Keys.Control | Keys.Delete, 10);
			});
			Assert.Equal(new[] { "Zvolený řádek nelze smazat.", "Má se zvolený řádek smazat ?" }, dialogs.Messages.ToArray());
			Assert.Equal("01|Praha, Beroun|08:00;05|Kladno; Praha|09:00;06|Kladno; Praha|08:00",
				Rows("select convert(nvarchar(2), datum, 103), trasa, convert(nvarchar(5), odjezd, 108) from jizdy order by zacatek"));
		}

		[Fact]
		public void AnOdometerChangeStopsTheWalkAndItsDifferenceIsReported()
		{
			FiremniAuto();
			// An odometer record of 9500 at noon on day 6, with the month's starting state lowered
			// to 9100.
			Sql("insert into auta_tacho (auto, datum, stav) select id, '2024-03-06 12:00:00.000', 9500 from auta "
				+ "update auta_tacho set stav = 9100 where datum < '2024-03-02'");
			Jizda(4, 8, "Praha, Brno", 200);
			Jizda(6, 8, "Praha, Kladno", 50);
			Jizda(6, 12, "Kladno, Praha", 30);
			Jizda(7, 8, "Praha, Mělník", 40);
			KnihaJizd((main, jizdy, grid) =>
			{
				StatusBar status = Find<StatusBar>(main, "statusBar");
				// The record's 9500 is 150 above the 9350 at which the trips before it end.
				Assert.Equal("Tachometr k 06.03.2024 ukazuje o 150 km víc než kniha jízd", status.Panels[1].Text);
				// the trip leaving at the minute of the change starts from the new state
				Assert.Equal(9350, grid[13, 5].Value);
				Assert.Equal(9500, grid[14, 5].Value);
				// Day 7 (rows 16 and 17) continues from the 12:00 trip: 9500 + 30 + 40 = 9570.
				Assert.Equal(9570, grid[17, 5].Value);

				// Making day 4 250 km moves the trips before the record up by 50 (to 9350 and
				// 9400) but not the state at the record, so the reported difference drops to 100.
				GridTests.Edit(grid, 8, 3, "250");
				Assert.Equal(9350, grid[9, 5].Value);
				Assert.Equal(9400, grid[13, 5].Value);
				Assert.Equal(9500, grid[14, 5].Value);
				Assert.Equal("Tachometr k 06.03.2024 ukazuje o 100 km víc než kniha jízd", status.Panels[1].Text);
			});
		}

		[Fact]
		public void AnOdometerInEngineHoursCountsTheEngineTimesOfTheTrips()
		{
			// A car whose odometer counts engine hours (tachotyp 1), starting at 1200.5.
			Sql("insert into auta (firma, znacka, spz, typ, tachotyp) select id, N'Zetor', N'1T2 3456', 3, 1 from firmy "
				+ "insert into auta_tacho (auto, datum, stav) select id, '2024-03-01 00:00:00.000', 1200.5 from auta");
			KnihaJizd((main, jizdy, grid) =>
			{
				// columns: 5 the engine time, 7 the odometer in engine hours
				Assert.Equal("MTH od", grid[0, 7].Value);
				// An engine time of 2:45 is 2.75 h: 1200.5 + 2.75 = 1203.25, shown as whole hours
				// 1200 and 1203.
				GridTests.Edit(grid, 8, 5, "2:45");
				Assert.Equal(1200, grid[8, 7].Value);
				Assert.Equal(1203, grid[9, 7].Value);
				// counted back from a later state: from 1210:45 the month starts at 1208:00, a whole hour, and from 1210:15 at 1207:30
				Sql("update auta_tacho set datum = '2024-03-20 00:00:00.000', stav = 1210.75");
				Find<AlbeLio.CymeTix>(main, "cymeTix").VybratMesic(3);
				Assert.Equal(1208, grid[8, 7].Value);
				Assert.Equal(1211, grid[9, 7].Value);
				Sql("update auta_tacho set stav = 1210.25");
				Find<AlbeLio.CymeTix>(main, "cymeTix").VybratMesic(3);
				// 1210.25 − 2.75 = 1207.5, shown as 1207, and the end of 1210.25 is shown as 1210.
				Assert.Equal(1207, grid[8, 7].Value);
				Assert.Equal(1210, grid[9, 7].Value);
			});
		}

		[Fact]
		public void ATripIsSavedAsAUsualRouteWhichIsKeptUpAndPutIntoATrip()
		{
			FiremniAuto();
			Jizda(4, 8, "Praha, Kladno", 120);
			Dialogs dialogs = KnihaJizd((main, jizdy, grid) =>
			{
				GridTests.Click(grid, 8, 2);
				// Context item 12 saves the trip of row 8 as a usual route, listed with its
				// length; item 11 opens the route list that the steps work on.
				grid.ContextMenu.MenuItems[12].PerformClick();
				ListBox trasy = Find<ListBox>(main, "lbTrasy");
				Assert.Equal("Praha, Kladno (120 km)", ((ListItem)trasy.Items[0]).Name);
				grid.ContextMenu.MenuItems[11].PerformClick();

				// Menu item 10 puts the picked route into day 5 (row 10), and the odometer runs
				// 10000 + 120 + 120 = 10240.
				GridTests.Click(grid, 10, 2);
				trasy.SelectedIndex = 0;
				Akce(main, 10);
				Assert.Equal("Praha, Kladno", grid[10, 2].Value);
				Assert.Equal(10240, grid[11, 5].Value);
			}, form =>
			{
				// In the route list, a second route is typed into entry row 2 before the list is
				// closed.
				Grid seznam = Find<Grid>(form, "grid1");
				Assert.Equal("Praha, Kladno", seznam[1, 1].Value);
				GridTests.Edit(seznam, 2, 1, "Praha, Beroun");
				GridTests.Edit(seznam, 2, 2, "30");
				Click(form, "fcmdZavrit");
			});
			Assert.Equal(new[] { "Jízda byla vložena do obvyklých tras." }, dialogs.Messages.ToArray());
			Assert.Equal("Praha, Beroun|30;Praha, Kladno|120", Rows("select trasa, delka from trasy order by trasa"));
			Assert.Equal("04|Praha, Kladno;05|Praha, Kladno", Rows("select convert(nvarchar(2), datum, 103), trasa from jizdy order by zacatek"));
		}

		[Fact]
		public void OneFuelPurchaseIsSplitOverTheDaysPicked()
		{
			FiremniAuto();
			Jizda(4, 8, "Praha, Kladno", 120);
			KnihaJizd((main, jizdy, grid) =>
			{
				GridTests.Click(grid, 8, 2);
				// Context item 13 opens the purchase dialog that the steps fill in: 100 l for 3000
				// on days 4, 5 and 7.
				grid.ContextMenu.MenuItems[13].PerformClick();
				// 33.33 + 33.33 + 33.34: the rounding remainder goes to the last day, while each
				// day gets a price of 1000.
				Assert.Equal(33.33, (double)grid[8, 8].Value, 2);
				// the 5th got a row of its own, after the trip of the 4th
				Assert.Equal(33.33, (double)grid[10, 8].Value, 2);
				// The tank at the end of day 5: 40 − 7.8 + 33.33 + 33.33 = 98.86.
				Assert.Equal(98.86, (double)grid[11, 6].Value, 2);
			}, form =>
			{
				Find<TextBox>(form, "mnozstvi").Text = "100";
				Find<TextBox>(form, "cena").Text = "3000";
				Find<TextBox>(form, "misto").Text = "Shell";
				Den(form, 4);
				Den(form, 5);
				Den(form, 7);
				Click(form, "buttonIns");
			});
			Assert.Equal("04|Praha, Kladno|33.33|1000|Shell;05||33.33|1000|Shell;07||33.34|1000|Shell",
				Rows("select convert(nvarchar(2), datum, 103), trasa, mnozstvi, cast(cena as int), pumpa_misto from jizdy order by zacatek"));
		}

		[Fact]
		public void ATripIsInsertedOnManyDaysSkippingDeletingOrShiftingTheTripsInTheWay()
		{
			FiremniAuto();
			// Day 8 is banned for the car, and days 4 to 6 already have trips at 8:00.
			Sql("insert into auta_zakazy (auto, datumod, datumdo) select id, '2024-03-08 00:00:00.000', '2024-03-08 00:00:00.000' from auta");
			Jizda(4, 8, "Praha, Kladno", 120);
			Jizda(5, 8, "Praha, Mělník", 40);
			Jizda(6, 8, "Praha, Beroun", 30);
			string[][] zpravy = new string[3][];
			int vlozeni = 0;
			KnihaJizd((main, jizdy, grid) =>
			{
				GridTests.Click(grid, 8, 2);
				// Context item 14 opens the dialog that inserts the trip of row 8 on other days.
				grid.ContextMenu.MenuItems[14].PerformClick();
			}, form =>
			{
				if (form is MsgInsJizdy)
				{
					// Each MsgInsJizdy, one per insert, records its inserted and refused lists and
					// is confirmed.
					zpravy[vlozeni++] = new[] { Polozky(Find<ListBox>(form, "lbVlozene")), Polozky(Find<ListBox>(form, "lbNevlozene")) };
					Click(form, "fcmdOK");
					return;
				}
				// the trip of the 4th, 8:00 to 9:00, with its purpose and a driver picked, on the 5th and the banned 8th, then on the 6th deleting the trip in the way
				Assert.Equal("Služební jízda", Find<ComboBox>(form, "ucel").Text);
				Find<ComboBox>(form, "ridic").SelectedIndex = 0;
				Den(form, 5);
				Den(form, 8);
				Click(form, "buttonIns");
				Click(form, "buttonClear");
				// With typ2, day 6's trip is replaced. With typ3, day 5's other trip is pushed to
				// 09:00, the inserted trip's arrival.
				Find<RadioButton>(form, "typ2").Checked = true;
				Den(form, 6);
				Click(form, "buttonIns");
				Click(form, "buttonClear");
				Find<RadioButton>(form, "typ3").Checked = true;
				Den(form, 5);
				Click(form, "buttonIns");
				Click(form, "buttonOK");
			});
			Assert.Equal(new[] { "", "05.03.2024 - v tuto dobu je jiná jízda;08.03.2024 - v tento den auto nesmí jezdit" }, zpravy[0]);
			Assert.Equal(new[] { "06.03.2024 - jízda vložena", "" }, zpravy[1]);
			Assert.Equal(new[] { "05.03.2024 - jízda vložena", "" }, zpravy[2]);
			Assert.Equal("04|Praha, Kladno|08:00|2|;05|Praha, Kladno|08:00|2|Novák;05|Praha, Mělník|09:00|2|;06|Praha, Kladno|08:00|2|Novák",
				Rows("select convert(nvarchar(2), datum, 103), trasa, convert(nvarchar(5), odjezd, 108), ucel, k.prijmeni from jizdy j left join kontakty k on k.id = j.ridic order by zacatek, j.id"));
		}

		[Fact]
		public void InTrialTheLogBookIsNotShownForMoreCarsThanOne()
		{
			// Two cars against a licence for one: the log book item opens no window and shows the
			// licence message.
			FiremniAuto();
			FiremniAuto();
			Dialogs dialogs = new Dialogs(typeof(Form), form => { });
			Ui.Run(() =>
			{
				dialogs.Start();
				using (MainForm main = new MainForm())
				{
					main.Show();
					Application.DoEvents();
					main.Menu.MenuItems[1].MenuItems[0].PerformClick();
					Assert.Empty(main.MdiChildren);
					main.Close();
				}
				dialogs.Stop();
			});
			Assert.Equal(new[] { "Licence platí pro aut: 1, v databázi je aut: 2.\nKniha jízd se nezobrazí." }, dialogs.Messages.ToArray());
		}

		/// <summary>
		/// Opens the log book from the main window on March 2024; the steps get the program's dialogs
		/// it opens and those of Windows Forms (print previews, file dialogs).
		/// </summary>
		internal static Dialogs KnihaJizd(Action<MainForm, Jizdy, Grid> work, Action<Form> steps = null)
		{
			Dialogs dialogs = new Dialogs(typeof(Form), form =>
			{
				// Only forms from the program's assembly or from Windows Forms reach steps; the
				// main window, the log book and frmInicializace never do.
				if (steps != null && !(form is MainForm) && !(form is Jizdy) && !(form is frmInicializace) && (form.GetType().Assembly == typeof(Jizdy).Assembly || form.GetType().Assembly == typeof(Form).Assembly))
					steps(form);
			});
			Ui.Run(() =>
			{
				dialogs.Start();
				using (MainForm main = new MainForm())
				{
					// wide enough for every column of the grid
					main.WindowState = FormWindowState.Normal;
					main.Bounds = new Rectangle(0, 0, 1280, 1000);
					main.Show();
					Application.DoEvents();
					// Item 0 opens the log book as the first MDI child. The year is picked before
					// the month, and DoEvents lets the grid load before work runs.
					main.Menu.MenuItems[1].MenuItems[0].PerformClick();
					AlbeLio.CymeTix obdobi = Find<AlbeLio.CymeTix>(main, "cymeTix");
					obdobi.VybratRok(2024);
					obdobi.VybratMesic(3);
					Jizdy jizdy = (Jizdy)main.MdiChildren[0];
					Application.DoEvents();
					work(main, jizdy, Find<Grid>(jizdy, "grid1"));
					main.Close();
				}
				dialogs.Stop();
			});
			// When Dialogs holds a failure, it is rethrown once the UI run has ended.
			if (dialogs.Failure != null) throw dialogs.Failure;
			return dialogs;
		}

		private static RowStyle Styl(Grid grid, int row)
		{
			// The row's RowStyle is kept in the Tag of its column 2 cell.
			return (RowStyle)grid[row, 2].Tag;
		}

		private static string Cas(Grid grid, int row)
		{
			// A trip's departure is in column 4 of its first row and its arrival in the row below.
			return Convert.ToDateTime(grid[row, 4].Value).ToString("HH:mm") + "|" + Convert.ToDateTime(grid[row + 1, 4].Value).ToString("HH:mm");
		}

		/// <summary>An item of the Kniha jízd menu.</summary>
		internal static void Akce(MainForm main, int item)
		{
			main.Menu.MenuItems[1].MenuItems[item].PerformClick();
			Application.DoEvents();
		}

		/// <summary>A key pressed in the grid on the trip of the row given.</summary>
		private static void Klavesa(Grid grid, Keys keys, int row)
		{
			GridTests.Click(grid, row, 2);
			// 0x100 is the Windows key-down message. After the trip's cell is clicked,
			// ProcessCmdKey gets it together with the key combination, as a shortcut typed in the
			// grid would.
			Message message = Message.Create(grid.Handle, 0x100, IntPtr.Zero, IntPtr.Zero);
			typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(grid, new object[] { message, keys });
			Application.DoEvents();
		}

		/// <summary>A day of March 2024 picked in the form's calendar.</summary>
		private static void Den(Form form, int den)
		{
			DateTime datum = new DateTime(2024, 3, den);
			// Raises the calendar's DateSelected for a one-day range, as a click on that day
			// would.
			typeof(MonthCalendar).GetMethod("OnDateSelected", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Find<MonthCalendar>(form, "kalendar"), new object[] { new DateRangeEventArgs(datum, datum) });
		}

		private static string Polozky(ListBox list)
		{
			// Joins the items with ";"; an empty list gives an empty string, as in the expected
			// messages.
			string[] items = new string[list.Items.Count];
			for (int i = 0; i < items.Length; i++)
				items[i] = list.Items[i].ToString();
			return string.Join(";", items);
		}
	}
}
