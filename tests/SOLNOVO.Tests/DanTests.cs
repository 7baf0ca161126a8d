using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SG2005;
using SOLNOVO;
using Xunit;
using static SOLNOVO.Tests.FirmyTests;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// Road tax (Kniha jízd → Silniční daň): the returns of a company for a year (Dan), their vehicle
	/// rows (DanRadek) with the tax the program computes, the advances (DanZalohy) and the prints.
	/// </summary>
	public class DanTests
	{
		public DanTests()
		{
			Sql("delete from priznani delete from danradky delete from danauta delete from danzalohy delete from jizdy delete from auta delete from kontakty delete from firmy");
			Sql("insert into firmy (nazev, adresa1, adresa2, adresa3) values (N'Alfa s.r.o.', N'Dlouhá 5', N'Praha 1', N'110 00') "
				+ "insert into auta (firma, znacka, spz, typ, druh, objem, registrace) select id, N'Octavia', N'1A2 3456', 2, 1, 1598, '2019-03-10 00:00:00.000' from firmy");
		}

		/// <summary>
		/// The log book opened on 2021 (its only car in TRIAL), then a van and a car from July added,
		/// and the road tax opened from its menu for the company of the log book.
		/// </summary>
		private static Dialogs Dan(Action<Form> steps)
		{
			return JizdyTests.KnihaJizd((main, jizdy, grid) =>
			{
				Find<AlbeLio.CymeTix>(main, "cymeTix").VybratRok(2021);
				Sql("insert into auta (firma, znacka, spz, typ, druh, napravy, hmotnost, registrace) select id, N'Transit', N'2B3 4567', 2, 2, 2, 3500, '2010-05-01 00:00:00.000' from firmy "
					+ "insert into auta (firma, znacka, spz, typ, druh, objem, registrace, datumod) select id, N'Fabia', N'3C4 5678', 2, 1, 999, '2015-01-01 00:00:00.000', '2021-07-20 00:00:00.000' from firmy");
				JizdyTests.Akce(main, 21);
			}, steps);
		}

		/// <summary>
		/// Zavřít (or OK) of a dialog that disposes itself in its click, with no events handled
		/// after it, as the end of its modal loop waits in the queue.
		/// </summary>
		internal static void Zavrit(Form form, string button)
		{
			Find<Button>(form, button).PerformClick();
		}

		private static ListBox Priznani(Form dan)
		{
			return Find<ListBox>(dan, "seznamPriznani");
		}

		[Fact]
		public void ReturnsAreMadeRegularCorrectiveAndSupplementaryAndTheLastIsDeleted()
		{
			List<string> stav = new List<string>();
			Dialogs dialogs = Dan(form =>
			{
				if (form is DanAuta)
				{
					Assert.Equal(4, Find<Grid>(form, "grid1").RowsCount);
					Click(form, "fcmdOK");
				}
				else if (form is Dan)
				{
					Assert.Equal("Alfa s.r.o.", Find<ComboBox>(form, "seznamFirem").Text);
					Assert.False(Find<Button>(form, "buttonOpravne").Enabled);
					Click(form, "buttonRadne");
					stav.Add(Priznani(form).Text + "|" + Find<TextBox>(form, "typ").Text + "|" + Find<TextBox>(form, "obchodniJmeno").Text + "|"
						+ Find<TextBox>(form, "vozidel").Text + "|" + Find<TextBox>(form, "celkem").Text);
					Click(form, "buttonOpravne");
					Click(form, "buttonDodatecne");
					stav.Add(Priznani(form).Items.Count + "|" + Find<TextBox>(form, "typ").Text + "|" + Find<Button>(form, "buttonOpravne").Enabled);
					Click(form, "buttonDelete");
					stav.Add(Priznani(form).Items.Count + "|" + Find<Button>(form, "buttonOpravne").Enabled);
					Zavrit(form, "buttonClose");
				}
			});
			Assert.Equal(new[] { "1. řádné přiznání|R|Alfa s.r.o.|3|6135", "3|D|False", "2|True" }, stav.ToArray());
			Assert.Equal(new[] { "Má se smazat daňové přiznání ?" }, dialogs.Messages.ToArray());
			Assert.Equal("R;O", Rows("select typ from priznani order by id"));
		}

		/// <summary>The Dan form with a regular return of the cars ticked as offered.</summary>
		private static void Radne(Form form)
		{
			if (form is DanAuta)
				Click(form, "fcmdOK");
			else if (form is Dan)
				Click(form, "buttonRadne");
		}

		[Fact]
		public void VehicleRowsAreAddedChangedAndDeletedAndTheRowDialogRefusesWhatTheFormDoes()
		{
			List<string> celkem = new List<string>();
			Dialogs dialogs = Dan(form =>
			{
				if (form is DanRadek && Find<TextBox>(form, "spz").Text == "")
				{
					Find<TextBox>(form, "spz").Text = "4D5 6789";
					Find<ComboBox>(form, "comboDruh").SelectedIndex = 1;
					Find<TextBox>(form, "pocetNaprav").Text = "2";
					Find<TextBox>(form, "hmotnost").Text = "5000";
					for (int m = 1; m <= 6; m++)
						Find<CheckBox>(form, "m" + m).Checked = true;
					Find<TextBox>(form, "sleva").Text = "30";
					Click(form, "buttonOK");
					Find<TextBox>(form, "sleva").Text = "50";
					Find<TextBox>(form, "snizeni6").Text = "5";
					Click(form, "buttonOK");
					// registered before 1989: the increase of paragraph 8 joins the reduction of paragraph 9 once
					Find<CheckBox>(form, "fcheckPred1989").Checked = true;
					Find<TextBox>(form, "snizeni6").Text = "9,8";
					Find<RadioButton>(form, "radioDenni").Checked = true;
					Find<NumericUpDown>(form, "num1").Value = 95;
					Click(form, "buttonOK");
					Find<NumericUpDown>(form, "num1").Value = 0;
					Find<RadioButton>(form, "radioRocni").Checked = true;
					Zavrit(form, "buttonOK");
				}
				else if (form is DanRadek)
				{
					Assert.Equal("1A2 3456|1598", Find<TextBox>(form, "spz").Text + "|" + Find<TextBox>(form, "ftxtObjemMotoru").Text);
					Find<TextBox>(form, "sleva").Text = "25";
					Zavrit(form, "buttonOK");
				}
				else if (form is Dan)
				{
					Radne(form);
					Grid radky = Find<Grid>(form, "grid1");
					Find<TabControl>(form, "tabControl1").SelectedIndex = 1;
					Click(form, "buttonAddRow");
					celkem.Add(Find<TextBox>(form, "celkem").Text + "|" + (radky.RowsCount - 1));
					GridTests.Click(radky, 1, 1);
					Click(form, "buttonChangeRow");
					celkem.Add(Find<TextBox>(form, "celkem").Text);
					GridTests.Click(radky, 2, 1);
					Click(form, "buttonDelRow");
					celkem.Add(Find<TextBox>(form, "celkem").Text + "|" + (radky.RowsCount - 1));
					Zavrit(form, "buttonClose");
				}
				else
					Radne(form);
			});
			Assert.Equal(new[] { "Sleva na dani dle § 12 může být 25, 50, 75, 90 nebo 100%.",
				"Snížení sazby dle odstavce 5 lze uplatnit jen u vozidel určených pro práce výrobní povahy v rostlinné výrobě.",
				"Počet dnů daňové povinnosti I musíte zvolit v rozsahu 0 - 90 dnů.", "Chcete smazat zvolený řádek ?" }, dialogs.Messages.ToArray());
			// a lorry of 5 t for half a year at half price: 1350; the car's tax less a quarter (390); the van (3900) deleted
			Assert.Equal(new[] { "7485|4", "7095", "3195|3" }, celkem.ToArray());
			Assert.Equal("1A2 3456|25|1170|;3C4 5678||675|;4D5 6789|50|1350|9,8", Rows("select spz, sleva, cast(dancelkem as int), snizeni6 from danradky order by spz"));
		}

		[Fact]
		public void AdvancesOfAPeriodAreComputedPaidAndPrinted()
		{
			string html = Execution.Path + "ReportHTML.htm";
			File.Delete(html);
			List<string> zalohy = new List<string>();
			// the second quarter computed before at 562,50, which its row rounds up
			Sql("insert into danradky (firma, rok, obdobi, dancelkem) select id, 2021, 2, 562.5 from firmy");
			Dan(form =>
			{
				if (form is DanAuta)
				{
					if (Find<GroupBox>(form, "groupObdobi").Visible)
						Find<RadioButton>(form, "r3").Checked = true;
					Click(form, "fcmdOK");
				}
				else if (form is DanZalohy)
				{
					Click(form, "buttonVypocet");
					Find<RadioButton>(form, "r3").Checked = true;
					zalohy.Add(Find<TextBox>(form, "vozidel").Text + "|" + Find<TextBox>(form, "celkem").Text + "|" + Find<TextBox>(form, "celkem2").Text);
					Grid platby = Find<Grid>(form, "grid1");
					// both grids side by side and whole at the dialog's own size, as is the breakdown's
					Assert.True(Find<Grid>(form, "grid3").Right <= platby.Left && platby.Right <= platby.Parent.ClientSize.Width);
					Grid rozpis = Find<Grid>(form, "grid2");
					Assert.True(rozpis.Right <= rozpis.Parent.ClientSize.Width);
					GridTests.Edit(platby, 1, 1, "15.10.2021");
					GridTests.Edit(platby, 1, 2, "400");
					// the computed advances under their grid, each period rounded up, the payments under theirs
					zalohy.Add(Find<TextBox>(form, "celkem1").Text + "|" + Find<TextBox>(form, "celkem2").Text);
					Find<TabControl>(form, "tabControl1").SelectedIndex = 1;
					Click(form, "butPrint");
					Zavrit(form, "buttonOK");
				}
				else if (form is Dan)
				{
					Click(form, "buttonRadne");
					Click(form, "buttonZalohy");
					zalohy.Add(Find<TextBox>(form, "zaplaceno").Text + "|" + Find<TextBox>(form, "doplatit").Text + "|" + Find<TextBox>(form, "datum1").Text);
					Zavrit(form, "buttonClose");
				}
			});
			// the third quarter: the car 390, the van 975 and the car from July 337,50; 400 paid on 15.10.
			Assert.Equal(new[] { "3|1703|0", "2266|400", "400|5735|15.10.2021" }, zalohy.ToArray());
			string rozpis = File.ReadAllText(html);
			foreach (string text in new[] { "Alfa s.r.o.", "III. čtvrtletí (červenec - září) roku 2021", "1A2 3456", "3C4 5678", "337,50", "1702,50", "1703" })
				Assert.Contains(text, rozpis);
		}

		[Fact]
		public void TheReturnPrintsItsPageAndTheSectionsWithTheValuesOfItsRows()
		{
			List<string> nahledy = new List<string>();
			Dan(form =>
			{
				if (form is PrintPreviewDialog)
					nahledy.Add(string.Join("#", TiskTests.Stranky(form)));
				else if (form is Dan)
				{
					Radne(form);
					Find<TextBox>(form, "dic").Text = "CZ12345678";
					Click(form, "buttonTiskI");
					Find<TabControl>(form, "tabControl1").SelectedIndex = 2;
					Click(form, "butonTiskII");
					Zavrit(form, "buttonClose");
				}
				else
					Radne(form);
			});
			Assert.Equal(2, nahledy.Count);
			foreach (string text in new[] { "2021", "1 2 3 4 5 6 7 8", "A l f a" })
				Assert.Contains(text, nahledy[0]);
			foreach (string text in new[] { "1A2 3456", "2B3 4567", "3C4 5678", "3000,00", "48", "1560,00", "675,00", "6135" })
				Assert.Contains(text, nahledy[1]);
		}

		[Fact]
		public void TheSamplePagesOfTheReturnArePreviewed()
		{
			List<string> nahledy = new List<string>();
			Dialogs dialogs = JizdyTests.KnihaJizd((main, jizdy, grid) => JizdyTests.Akce(main, 22), form =>
			{
				if (form is PrintPreviewDialog)
					nahledy.Add(string.Join("#", TiskTests.Stranky(form)));
				else
				{
					for (int i = 1; i <= 4; i++)
						Click(form, "fcmdNahled" + i);
					Click(form, "fcmdZavrit");
				}
			});
			Assert.Equal(4, nahledy.Count);
			Assert.Contains("Finanční úřad Ostrava III.", nahledy[0]);
		}

		/// <summary>The tax of a vehicle row of 2021 saved as given.</summary>
		private static string Dan(string radek)
		{
			Sql("delete from danradky insert into danradky (firma, rok, m1, m2, m3, m4, m5, m6, m7, m8, m9, m10, m11, m12) select id, 2021, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 from firmy");
			int id = Convert.ToInt32(Rows("select id from danradky"));
			Sql("update danradky set " + radek + " where id = " + id);
			Sql("exec dan_vypocet @id = " + id);
			return Rows("select sazba, snizeni, dancelkem from danradky").Replace(".0000", "");
		}

		[Fact]
		public void TheTaxTakesTheRateOfTheKindTheAgeReductionAndTheMonthsUsed()
		{
			// a car by its engine volume: 1 200 to 4 200 Kč
			Assert.Equal("1200|0|1200", Dan("druh = 1, objem = 800"));
			Assert.Equal("4200|0|4200", Dan("druh = 1, objem = 3500"));
			// a lorry by its axles and weight: 2 axles, 3,5 t and 6 t
			Assert.Equal("3900|0|3900", Dan("druh = 2, napravy = 2, hmotnost = 3500"));
			Assert.Equal("7200|0|7200", Dan("druh = 2, napravy = 2, hmotnost = 6000"));
			// 48 % less in the first 36 months from the first registration, 40 % in the next 36: a car
			// registered in May 2018 is 32 months old in January 2021 and 36 in May: 4 × 130 + 8 × 150
			Assert.Equal("3000|48|1720", Dan("druh = 1, objem = 1600, registrace = '2018-05-10 00:00:00.000'"));
			// a car used from July, with an exemption for two of its months and 25 % off the rest
			Assert.Equal("1800|0|450", Dan("druh = 1, objem = 1000, m1 = 0, m2 = 0, m3 = 0, m4 = 0, m5 = 0, m6 = 0, osvobozeni = 'f', osvobozenipocet = '2', sleva = '25'"));
		}
	}
}
