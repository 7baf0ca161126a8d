using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SOLNOVO;
using SG2005;
using Xunit;
using static SOLNOVO.Tests.FirmyTests;
using static SOLNOVO.Tests.JizdyTests;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// The Kniha jízd menu's prints for the car chosen in the log book on March 2024: the log book
	/// and the blank log book (each preview's pages drawn by the daReport stand-in and read back),
	/// the report wizard's HTML and the yearly km summary.
	/// </summary>
	public class TiskTests
	{
		public TiskTests()
		{
			Sql("delete from jizdy delete from auta delete from auta_firmy delete from auta_tacho delete from kontakty delete from firmy");
			Sql("insert into firmy (nazev, adresa1, adresa2, adresa3) values (N'Alfa s.r.o.', N'Dlouhá 5', N'Praha 1', N'11000') "
				+ "insert into kontakty (firma, jmeno, prijmeni) select id, N'Jan', N'Novák' from firmy");
		}

		/// <summary>The car of the kind given (3 a company car), 6.5 l/100 km of diesel, with 10000 km on 29 February 2024, its first state.</summary>
		private static void Auto(int typ, int prives)
		{
			Sql("insert into auta (firma, znacka, spz, typ, palivo, privesne) select id, N'Octavia', N'1A2 3456', " + typ + ", 6, " + prives + " from firmy "
				+ "insert into auta_tacho (auto, datum, stav) select id, '2024-02-29 00:00:00.000', 10000 from auta");
			AutaTests.Normy("6,5");
		}

		/// <summary>A trip of the car by Jan Novák from 8 to 10 o'clock; nakup is the litres and price bought.</summary>
		private static void Jizda(string den, int ucel, string trasa, int delka, string nakup, string nahrada)
		{
			Sql("insert into jizdy (firma, auto, datum, zacatek, odjezd, prijezd, ucel, trasa, delka, ridic, mnozstvi, cena, nahrada) select a.firma, a.id, '"
				+ den + " 00:00:00.000', '" + den + " 08:00:00.000', '" + den + " 08:00:00.000', '" + den + " 10:00:00.000', " + ucel + ", N'" + trasa + "', "
				+ delka + ", k.id, " + nakup + ", " + nahrada + " from auta a, kontakty k");
		}

		/// <summary>
		/// Works in the print form of the Kniha jízd menu's item given, then closes it; returns the
		/// pages of each print preview it showed.
		/// </summary>
		private static List<List<string>> Tisk(int polozka, Action<Form> steps, int rok = 2024)
		{
			List<List<string>> nahledy = new List<List<string>>();
			// clicked on a copy of the item, as the main window's menu merged with the maximized log
			// book raises it
			KnihaJizd((main, jizdy, grid) =>
			{
				Find<AlbeLio.CymeTix>(main, "cymeTix").VybratRok(rok);
				main.Menu.MenuItems[1].MenuItems[polozka].CloneMenu().PerformClick();
			}, form =>
			{
				if (form is PrintPreviewDialog)
					nahledy.Add(Stranky(form));
				else
				{
					steps(form);
					form.Close();
				}
			});
			return nahledy;
		}

		/// <summary>The pages of a print preview's document, each the texts drawn on it joined by |; the preview is closed.</summary>
		internal static List<string> Stranky(Form nahled)
		{
			PrintDocument dokument = ((PrintPreviewDialog)nahled).Document;
			dokument.PrintController = new PreviewPrintController();
			dokument.Print();
			List<string> stranky = new List<string>();
			foreach (ArrayList texty in (ArrayList)dokument.GetType().GetField("_stranky", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dokument))
				stranky.Add(string.Join("|", (string[])texty.ToArray(typeof(string))));
			nahled.Close();
			return stranky;
		}

		[Fact]
		public void TheLogBookPreviewsEachMonthWithTripsWithTheHeaderTheTripsAndTheTotals()
		{
			Auto(3, 0);
			Jizda("2024-02-29", 2, "Praha, Kolín", 60, "null, null", "null");
			Jizda("2024-03-05", 2, "Praha, Brno", 200, "40, 1600", "null");
			Jizda("2024-03-31", 1, "Praha, Beroun", 30, "null, null", "null");
			List<List<string>> nahledy = Tisk(12, form =>
			{
				Assert.Equal("Octavia (1A2 3456)", Find<Label>(form, "lblVozidloHodnota").Text);
				// the month chosen in the log book, then the whole year: February and March have trips
				Click(form, "fcmdNahled");
				Find<RadioButton>(form, "chCelyRok").Checked = true;
				Click(form, "fcmdNahled");
			});
			Assert.Equal(3, nahledy.Count);
			string brezen = Assert.Single(nahledy[0]);
			Assert.StartsWith("Kniha jízd březen 2024|Vytištěno: |Firma: Alfa s.r.o., Dlouhá 5, 11000 Praha 1|Vozidlo: Octavia, SPZ: 1A2 3456, norma spotřeby: 6,50 l/100 km|Datum|",
				brezen.Replace(DateTime.Now.Date.ToString(), ""));
			Assert.Contains("|05.03.2024|08:00 - 10:00|Služební jízda|Praha, Brno|200|10060|10260|40 l|1600||Novák Jan|31.03.2024|08:00 - 10:00|Soukromá jízda|Praha, Beroun|30|10260|10290|", brezen);
			Assert.Contains("|Ujeto celkem: 230 km, nakoupeno 40,00 l za 1", brezen);
			Assert.Contains("průměrná spotřeba 17,39 l/100 km (268 % normy)|Podpis řidiče", brezen);
			Assert.StartsWith("Kniha jízd únor 2024|", nahledy[1][0]);
			Assert.Contains("|29.02.2024|08:00 - 10:00|Služební jízda|Praha, Kolín|60|10000|10060|", nahledy[1][0]);
			Assert.Equal(brezen, Assert.Single(nahledy[2]));
			// a year after those the print form lists
			Jizda("2026-03-05", 2, "Praha, Brno", 200, "null, null", "null");
			Assert.StartsWith("Kniha jízd březen 2026|", Assert.Single(Assert.Single(Tisk(12, form => Click(form, "fcmdNahled"), 2026))));
		}

		[Fact]
		public void APrivateCarWithATrailerPrintsTheTrailerColumnAndItsReimbursements()
		{
			Auto(1, 1);
			Jizda("2024-03-05", 2, "Praha, Brno", 200, "null, null", "1657.015");
			string strana = Assert.Single(Assert.Single(Tisk(12, form => Click(form, "fcmdNahled"))));
			Assert.Contains("|Trasa|Přívěs|Km|", strana);
			// the reimbursement in crowns with its two decimals, as the log book shows it
			Assert.Contains("|1657,02|", strana);
			Assert.Contains("|Ujeto celkem: 200 km, základní náhrada 1", strana);
			Assert.Contains("náhrady celkem 1", strana);
			Assert.Contains("pohonná hmota: Nafta|", strana);
		}

		[Fact]
		public void TheBlankLogBookPrintsTheRowsChosenOverAsManyPages()
		{
			Auto(3, 0);
			List<List<string>> nahledy = Tisk(13, form =>
			{
				Find<NumericUpDown>(form, "numRadku").Value = 40;
				Click(form, "fcmdNahled");
				Find<CheckBox>(form, "chNetisknoutMesic").Checked = true;
				Click(form, "fcmdNahled");
			});
			// 40 rows: 33 fit on a page under the four texts of the header and the columns' headers
			Assert.Equal(2, nahledy[0].Count);
			Assert.StartsWith("Kniha jízd - březen 2024|", nahledy[0][0]);
			Assert.Equal(4 + 11 + 33 * 11, nahledy[0][0].Split('|').Length);
			// the second page: the columns' headers, the other 7 rows and the five texts after the table
			Assert.Equal(11 + 7 * 11 + 5, nahledy[0][1].Split('|').Length);
			Assert.EndsWith("|Podpis řidiče: ..............................", nahledy[0][1]);
			Assert.StartsWith("Kniha jízd |", nahledy[1][0]);
		}

		[Fact]
		public void TheReportWizardWritesTheTripsAndColumnsChosenAsHtml()
		{
			Auto(3, 0);
			Jizda("2024-03-05", 2, "Praha, Brno", 200, "40, 1600", "null");
			Jizda("2024-03-31", 1, "Praha, Beroun", 30, "null, null", "null");
			Jizda("2024-04-01", 2, "Praha, Kolín", 60, "null, null", "null");
			// the odometer's first state lies within the month: it counts back from there
			Sql("update auta_tacho set datum = '2024-03-02 00:00:00.000'");
			string html = Execution.Path + "Kniha_jizd.htm";
			File.Delete(html);
			int vyber = 0;
			Dialogs dialogs = new Dialogs(typeof(Form), form =>
			{
				if (form is ReportMain)
				{
					Find<ListBox>(form, "listKJ").SelectedIndex = vyber++ == 0 ? -1 : 0;
					Click(form, "buttonNext");
				}
				else if (form is ReportSet)
				{
					Find<ComboBox>(form, "comboRok").SelectedIndex = 24;
					// March: the month option
					Find<ComboBox>(form, "comboMesic").SelectedIndex = 2;
					GridTests.Click(Find<Grid>(form, "gridAuta"), 1, 1);
					// no note: the price is the last column
					GridTests.Click(Find<Grid>(form, "gridCols"), 12, 1);
					Find<ComboBox>(form, "comboUcel").SelectedIndex = 1;
					Click(form, "buttonShow");
					Click(form, "buttonClose");
				}
			});
			Nabidka(1, 14, dialogs, new DialogResult[0]);
			string text = File.ReadAllText(html);
			Assert.Contains("Praha, Brno</td><td class=\"b c\">200</td><td class=\"b c\">10\u00a0200</td>", text);
			Assert.Contains("Tachometr na začátku:</td><td>10\u00a0000 km", text);
			Assert.DoesNotContain("Praha, Beroun", text);
			Assert.DoesNotContain("Praha, Kolín", text);
			Assert.Contains("<th class=\"b-vpravo\">Cena (Kč)</th>", text);
			Assert.DoesNotContain("Poznámka", text);
			// going on with no report picked first
			Assert.Equal("Vyberte sestavu.", dialogs.Messages[0]);
		}

		[Fact]
		public void TheWizardsPeriodIsAWholeYearOrAWholeMonth()
		{
			ReportSetUp report = new ReportSetUp();
			report.YearIndex = 24;
			Assert.Equal(new DateTime(2024, 1, 1), report.DateFrom);
			Assert.Equal(new DateTime(2024, 12, 31), report.DateTo);
			report.YearSelected = false;
			report.MonthSelected = true;
			report.MonthIndex = 1;
			Assert.Equal(new DateTime(2024, 2, 1), report.DateFrom);
			Assert.Equal(new DateTime(2024, 2, 29), report.DateTo);
			report.YearIndex = 23;
			report.MonthIndex = 1;
			Assert.Equal(new DateTime(2023, 2, 28), report.DateTo);
		}

		[Fact]
		public void TheYearlySummaryListsEachCarsKmByMonthAndTheirTotal()
		{
			Auto(3, 0);
			Jizda("2024-01-10", 2, "Praha, Brno", 100, "null, null", "null");
			Jizda("2024-03-05", 2, "Praha, Kolín", 50, "null, null", "null");
			Jizda("2025-03-05", 2, "Praha, Kolín", 70, "null, null", "null");
			// the year of the log book's panel
			KnihaJizd((main, jizdy, kniha) =>
			{
				Akce(main, 15);
				Form reporty = Array.Find(main.MdiChildren, okno => okno is Reporty);
				Assert.Equal("Přehled ujetých km za rok 2024", Find<Label>(reporty, "label1").Text);
				Grid grid = Find<Grid>(reporty, "grid1");
				Assert.Equal(3, grid.RowsCount);
				Assert.Equal("Octavia", grid[1, 1].Value);
				Assert.Equal(100.0, grid[1, 3].Value);
				Assert.Equal(50.0, grid[1, 5].Value);
				Assert.Equal(150.0, grid[1, 15].Value);
				Assert.Equal(150.0, grid[2, 15].Value);
			});
		}
	}
}
