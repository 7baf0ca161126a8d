/*
 * Drives two imports from the main menu end to end: a fixed-width card file built here is
 * previewed and imported, and a semicolon-separated trip file is imported into the log book. The
 * constructor clears and seeds the tables, and the tests write their files into one temporary
 * folder. Each test clicks a menu item through Menu or JizdyTests.KnihaJizd, whose callback
 * answers the dialogs the item opens by their form type. The results are checked in the values
 * captured there, in the messages shown and in the table rows.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SG2005;
using SOLNOVO;
using Xunit;
using static SOLNOVO.Tests.FirmyTests;
using static SOLNOVO.Tests.JizdyTests;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// The imports of the Kniha jízd menu: a fuel-card file (CCS) of two cards and five purchases
	/// previewed and imported into the log book, and the trips of a generic GPS device's file.
	/// </summary>
	public class ImportTests
	{
		/// <summary>
		/// One folder shared by all tests; each test writes the files it needs before using them.
		/// </summary>
		private static readonly string Slozka = Path.Combine(Path.GetTempPath(), "importy");

		public ImportTests()
		{
			// Every test starts from the same data: one company with one car, whose plate the card
			// file's first card carries.
			Sql("delete from jizdy delete from auta delete from auta_firmy delete from auta_tacho delete from karty delete from kontakty delete from firmy "
				+ "delete from importy delete from import_ccs delete from import_csv");
			Sql("insert into firmy (nazev) values (N'Alfa s.r.o.') "
				+ "insert into auta (firma, znacka, spz, typ, palivo) select id, N'Octavia', N'1A2 3456', 3, 6 from firmy");
			// The car's norm, given as text with a decimal comma.
			AutaTests.Normy("6,5");
			Directory.CreateDirectory(Slozka);
		}

		/// <summary>A fixed-width record: the fields at the offsets given, padded with spaces.</summary>
		private static string Zaznam(params object[] pole)
		{
			StringBuilder radek = new StringBuilder();
			// Arguments come in pairs of offset and text, and spaces pad each field out to its
			// offset. Zaznam(1, "123456", 15, "X") gives one space, the six digits, eight spaces,
			// then X at 15. An offset below the end of the previous field makes Append get a
			// negative count, and it throws.
			for (int i = 0; i < pole.Length; i += 2)
			{
				radek.Append(' ', (int)pole[i] - radek.Length);
				radek.Append((string)pole[i + 1]);
			}
			// Every record is 283 characters long; callers replace the leading space at offset 0
			// with the record type letter through Substring(1).
			return radek.ToString().PadRight(283);
		}

		/// <summary>A purchase by a card: day, time, place, goods, litres and the price in crowns.</summary>
		private static string Nakup(string karta, string spz, string den, string cas, string misto, string zbozi, string litry, string cena)
		{
			// Card at 1, plate at 23, day and time at 85 and 93, place at 131, goods at 173,
			// litres at 208, and the price at both 238 and 262.
			return "B" + Zaznam(1, karta, 23, spz, 85, den, 93, cas, 97, "CZ", 99, "CESKA REPUBLIKA", 119, "1234", 131, misto, 169, "01",
				173, zbozi, 208, litry, 216, "CZK", 219, "1", 220, "1", 221, "21.00", 226, "38.70", 238, cena, 250, "0.00", 262, cena, 274, "0012345").Substring(1);
		}

		/// <summary>The CCS file of Alfa s.r.o.: card 1 of the car 1A2 3456, card 2 of no known plate.</summary>
		private static string SouborCCS()
		{
			string soubor = Path.Combine(Slozka, "ccs.txt");
			// A header, five purchases and a trailer whose count 5 and total 3812.35 match the
			// purchases: 1548 + 150 + 1180.35 + 774 + 160. The file is written in code page 852.
			File.WriteAllLines(soubor, new[] {
				"H" + Zaznam(1, "123456", 15, "31032024", 23, "Alfa s.r.o.", 54, "Dlouhá 5", 85, "11000", 90, "Praha 1").Substring(1),
				Nakup("7001000000000001", "1A2 3456", "05032024", "0815", "PRAHA", "NAFTA", "40.00", "1548.00"),
				Nakup("7001000000000001", "1A2 3456", "05032024", "0820", "PRAHA", "MYTI VOZU", "1.00", "150.00"),
				Nakup("7001000000000001", "1A2 3456", "12032024", "1600", "BRNO", "NAFTA", "30.50", "1180.35"),
				Nakup("7001000000000002", "SERVIS", "20032024", "0700", "KOLIN", "NAFTA", "20.00", "774.00"),
				Nakup("7001000000000002", "SERVIS", "21032024", "0730", "KOLIN", "LPG", "10.00", "160.00"),
				"T" + Zaznam(1, "5", 9, "3812.35").Substring(1) }, Encoding.GetEncoding(852));
			return soubor;
		}

		/// <summary>Clicks the item of the Kniha jízd menu, as many times as given, while the dialogs are worked.</summary>
		private static Dialogs Menu(int item, Action<Form> steps, int kliknuti = 1)
		{
			// Every form except the main window and frmInicializace goes to the steps.
			Dialogs dialogs = new Dialogs(typeof(Form), form =>
			{
				if (!(form is MainForm) && !(form is frmInicializace)) steps(form);
			});
			Ui.Run(() =>
			{
				using (MainForm main = new MainForm())
				{
					main.Show();
					Application.DoEvents();
					dialogs.Start();
					// With kliknuti above 1, the item is clicked again after the previous click
					// has returned.
					for (int i = 0; i < kliknuti; i++)
						main.Menu.MenuItems[1].MenuItems[item].PerformClick();
					dialogs.Stop();
					main.Close();
				}
			});
			// When Dialogs holds a failure, it is rethrown here so the test fails with it.
			if (dialogs.Failure != null) throw dialogs.Failure;
			return dialogs;
		}

		[Fact]
		public void ACardFileIsPreviewedWithItsHeaderItemsAndTotalsAndAnotherFileRefused()
		{
			string ccs = SouborCCS(), jiny = Path.Combine(Slozka, "jiny.txt");
			File.WriteAllText(jiny, "Toto není soubor CCS.\n\nKonec.\n");
			string[] soubory = { ccs, jiny };
			int n = 0;
			string nahled = null;
			// Item 17 is clicked twice. Forms from the Windows Forms assembly are taken as the
			// file dialogs: the first gets the card file and the second the other file.
			Dialogs dialogs = Menu(17, form =>
			{
				if (form.GetType().Assembly == typeof(Form).Assembly)
					AutaTests.Open(form, soubory[n++]);
				else if (form is ImportDat && nahled == null)
				{
					ListView polozky = Find<ListView>(form, "lvNahled");
					// The preview is read once, from the first ImportDat: customer number,
					// company, item count, first card, its goods and price sub-items, record count
					// and total. The total's non-breaking spaces are turned into plain ones for
					// the comparison.
					nahled = Find<Label>(form, "lblCisloZakaznika").Text + "|" + Find<Label>(form, "lblFirma").Text + "|" + polozky.Items.Count + "|"
						+ polozky.Items[0].Text + "|" + polozky.Items[0].SubItems[10].Text + "|" + polozky.Items[0].SubItems[19].Text + "|"
						+ Find<Label>(form, "lblPocetZaznamu").Text + "|" + Find<Label>(form, "lblCenaPlusServisniPriplatek").Text.Replace('\u00a0', ' ');
					Click(form, "cmdZavrit");
				}
				else if (form is ImportDat)
				{
					// The second ImportDat, for the file that is not a card file, lists nothing,
					// and the error message is shown.
					Assert.Equal(0, Find<ListView>(form, "lvNahled").Items.Count);
					Click(form, "cmdZavrit");
				}
			}, 2);
			Assert.Equal("123456|Alfa s.r.o.|5|7001000000000001|NAFTA|1548.00|5|3 812,35 Kč", nahled);
			Assert.Equal(new[] { "Došlo k chybě při importu dat. Může se jednat o neplatný formát souboru, poškozený soubor nebo soubor otevřený jinou aplikaci s výhradním přístupem." }, dialogs.Messages.ToArray());
		}

		[Fact]
		public void ACardFileIsImportedForTheCompanyFoundAndItsPurchasesSavedIntoTheLogBookOfTheirCars()
		{
			string ccs = SouborCCS();
			string firma = null;
			Dialogs dialogs = Menu(18, form =>
			{
				if (form.GetType().Assembly == typeof(Form).Assembly)
					AutaTests.Open(form, ccs);
				else if (form is SOLNOVO.Import.ImportWizCCS)
				{
					// Item 18 opens the wizard; its labels are kept and butNext moves it on.
					firma = Find<Label>(form, "lFirma").Text + "|" + Find<Label>(form, "lCislo").Text + "|" + Find<Label>(form, "lStatus").Text;
					Click(form, "butNext");
				}
				else if (form is SOLNOVO.Import.ImportCCS)
				{
					Grid nakupy = Find<Grid>(form, "grid1");
					// The header plus five purchases make 6 rows; row 4 is the first purchase of
					// card 2.
					Assert.Equal(6, nakupy.RowsCount);
					// card 1 brings the car of its plate; card 2 gets it here, the car wash is left out
					Assert.Equal("Octavia 1A2 3456|", nakupy[1, 9].ToString() + "|" + nakupy[4, 9].ToString());
					// Row 2 is the car wash, clicked in column 1; combo item 1 then gives row 4 a
					// car before saving.
					GridTests.Click(nakupy, 2, 1);
					GridTests.Edit(nakupy, 4, 9, 1);
					Click(form, "fcmdUlozit");
					// After saving, the first purchase shows its saved mark in column 10 and the
					// car wash shows none.
					Assert.Equal("uloženo|", nakupy[1, 10].Value + "|" + nakupy[2, 10].Value);
					Click(form, "fcmdZavrit");
				}
			});
			Assert.Equal("Alfa s.r.o.|123456|Firma byla určena podle čísla/názvu firmy.", firma);
			Assert.Equal(new[] { "Do knihy jízd bylo uloženo nákupů: 3." }, dialogs.Messages.ToArray());
			// One import record: type 2, five items ok, none failed, five in all, and the
			// trailer's total.
			Assert.Equal("2|5|0|5|3812.35", Rows("select typ, ok, chyb, pocet, suma from importy"));
			// Both cards now have a car.
			Assert.Equal("7001000000000001|1;7001000000000002|1", Rows("select cislo, case when auto is null then 0 else 1 end from karty order by cislo"));
			// A day's rows start at 2 × day, so day 5 is rows 10 and 11 and day 12 is row 24.
			KnihaJizd((main, jizdy, grid) =>
			{
				// the purchases of 5 and 12 March with their places and prices
				Assert.Equal("40|1548|PRAHA", Convert.ToDouble(grid[10, 7].Value) + "|" + Convert.ToDouble(grid[11, 7].Value) + "|" + grid[10, 8].Value);
				Assert.Equal("30,5|BRNO", Convert.ToDouble(grid[24, 7].Value) + "|" + grid[24, 8].Value);
			});
		}

		[Fact]
		public void TheTripsOfAnotherGpsDeviceAreImportedIntoTheLogBookAndAMissingFileRefused()
		{
			string gps = Path.Combine(Slozka, "gps.csv");
			// Four trips as day;start;end;route;km; the second file in soubory does not exist.
			File.WriteAllLines(gps, new[] { "05.03.2024;08:00;09:30;Praha - Kladno;35", "06.03.2024;07:00;08:00;Praha - Beroun;30",
				"06.03.2024;15:00;16:00;Beroun - Praha;30", "07.03.2024;10:00;12:00;Praha - Mladá Boleslav;60" });
			string[] soubory = { gps, Path.Combine(Slozka, "neni.csv") };
			// Gives the car a driver, so the imported trips get one too.
			Sql("insert into kontakty (firma, jmeno, prijmeni) select id, N'Jan', N'Novák' from firmy update auta set ridic = (select max(id) from kontakty)");
			int n = 0;
			string jizdy = null;
			Dialogs dialogs = KnihaJizd((main, kniha, grid) =>
			{
				// The trip import item is clicked twice, once for each file in soubory.
				for (int i = 0; i < 2; i++)
					main.Menu.MenuItems[1].MenuItems[19].MenuItems[1].PerformClick();
				AlbeLio.CymeTix obdobi = Find<AlbeLio.CymeTix>(main, "cymeTix");
				// Moving to another month and back reloads the grid with the imported trips.
				obdobi.VybratMesic(4);
				obdobi.VybratMesic(3);
				Assert.Equal("Praha - Kladno|35", grid[10, 2].Value + "|" + grid[10, 3].Value);
				// two trips on the 6th
				Assert.Equal("Beroun - Praha|30", grid[14, 2].Value + "|" + grid[14, 3].Value);
				// Day 6 takes rows 12 and 14, which pushes day 7 from row 14 to 16.
				Assert.Equal("Praha - Mladá Boleslav|60", grid[16, 2].Value + "|" + grid[16, 3].Value);
			}, form =>
			{
				// Import forms are answered by type: the wizard must show the seeded company, the
				// trip grid is read and saved, and MsgInsJizdy is closed.
				if (form is SOLNOVO.Import.ImportWizard)
				{
					Assert.Equal("Alfa s.r.o.", Find<ComboBox>(form, "seznamFirem").Text);
					Click(form, "butNext");
				}
				else if (form is SOLNOVO.Import.ImportGPSG)
				{
					Grid radky = Find<Grid>(form, "grid1");
					// RowsCount − 1 leaves out the header: 4 trips.
					jizdy = (radky.RowsCount - 1) + "|" + radky[1, 4].Value + "|" + Find<ComboBox>(form, "fcmbAuto").Text;
					Click(form, "fcmdUlozit");
					Click(form, "fcmdZavrit");
				}
				else if (form is MsgInsJizdy)
					form.Close();
				else if (form.GetType().Assembly == typeof(Form).Assembly)
				{
					AutaTests.Open(form, soubory[n++]);
					// the file dialog refuses a file that is not there
					if (n == 2)
					{
						// After refusing the file, the dialog stays open, so it is closed with its
						// Cancel button.
						Assert.True(form.Visible);
						foreach (Control tlacitko in form.Controls)
							if (tlacitko is Button && tlacitko.Text == "Cancel") ((Button)tlacitko).PerformClick();
					}
				}
			});
			Assert.Equal("4|Praha - Kladno|Octavia 1A2 3456", jizdy);
			// the car's driver, as by hand
			Assert.Equal("4|4", Rows("select count(*), count(k.id) from jizdy j left join kontakty k on k.id = j.ridic"));
			// Nothing is left in import_csv after the import.
			Assert.Equal("0", Rows("select count(*) from import_csv"));
			// Assert.Single also checks that the refused file gave the only message.
			Assert.StartsWith("\"" + soubory[1] + "\" does not exist.", Assert.Single(dialogs.Messages));
		}
	}
}
