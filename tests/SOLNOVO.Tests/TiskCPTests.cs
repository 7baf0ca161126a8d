/*
 * Tests printing travel orders through the PrintCP form. Each test seeds orders, opens the print
 * form from a main menu item, drives it and reads cp.htm back. The constructor clears the order
 * tables, seeds one firm, contact and car, and sets the car's consumption. It also deletes any
 * earlier cp.htm, so a test whose print writes nothing gets an empty string from Tisk. Tuzemsky
 * builds a settled domestic order, and Tisk drives PrintCP and answers the CisloCP number dialog
 * with S-7. The last test calls the private Slovy method through reflection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SG2005;
using SOLNOVO;
using SOLNOVO.CP;
using Xunit;
using static SOLNOVO.Tests.FirmyTests;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// Printing travel orders (PrintCP, from the Cestovní příkazy menu behind the licence check):
	/// the order and its settlement written by the XSLT into cp.htm, single, summary or blank.
	/// </summary>
	public class TiskCPTests
	{
		private static readonly string Html = Execution.Path + "cp.htm";

		public TiskCPTests()
		{
			// Cars, contacts and firms are emptied with the order tables, so the one contact and
			// one car inserted next are the only rows that Tuzemsky's cross join meets.
			Sql("delete from prikazy delete from prikazy_mista delete from prikazy_prubeh delete from prikazy_radky delete from prikazy_zalohy "
				+ "delete from prikazy_meny delete from prikazy_smeny delete from prikazy_tranzit delete from prikazy_spolu delete from auta delete from kontakty delete from firmy");
			// The contact and the car take the firm's id by selecting from firmy. With one firm,
			// each insert adds exactly one row.
			Sql("insert into firmy (nazev, adresa1, adresa2, adresa3) values (N'Alfa s.r.o.', N'Dlouhá 5', N'Praha 1', N'110 00') "
				+ "insert into kontakty (firma, jmeno, prijmeni, cislo) select id, N'Jan', N'Novák', N'17' from firmy "
				+ "insert into auta (firma, znacka, spz, typ, palivo) select id, N'Focus', N'2B3 4567', 1, 6 from firmy");
			AutaTests.Normy("6,5");
			File.Delete(Html);
		}

		/// <summary>
		/// A domestic order of the day given, there and back by the means given (6 the private
		/// car, 1 the train), settled; the legs take the hours and km given.
		/// </summary>
		private static int Tuzemsky(string den, string kam, int prostredek, int km, string[] casy)
		{
			// The cross join of kontakty and auta yields one order because exactly one row of each
			// exists. The number is CP- followed by the day digits of den, such as CP-05 for the
			// fifth, and the advance is 1000.
			Sql("insert into prikazy (kontakt, firma, rok, datum, hodina, pocatek, jednani, konec, datumkonec, prostredek, auto, sazba5, sazba12, sazba18, "
				+ "kraceni5, kraceni12, kraceni18, typ, cislo, zaloha) select k.id, k.firma, 2024, '" + den + " 00:00:00.000', '" + den + " " + casy[0] + ":00.000', "
				+ "N'Praha', N'" + kam + "', N'Praha', '" + den + " 00:00:00.000', " + prostredek + ", a.id, 140, 212, 333, 70, 35, 25, 1, N'CP-" + den.Substring(8) + "', 1000 "
				+ "from kontakty k, auta a");
			// Ids rise, so max(id) is the order just inserted.
			int prikaz = Convert.ToInt32(Rows("select max(id) from prikazy"));
			// cp_prubeh makes the order's course rows; the loop below fills the first two in id
			// order.
			Execution.Sql.Execute("cp_prubeh", prikaz);
			string[] id = Rows("select id from prikazy_prubeh where prikaz = " + prikaz + " order by id").Split(';');
			// Leg i runs from casy[2i] to casy[2i+1]. With 06:00, 08:30, 15:00 and 17:45, the legs
			// are 06:00–08:30 and 15:00–17:45. A km of 0 is stored as null, as for the train
			// order.
			for (int i = 0; i < 2; i++)
				Sql("update prikazy_prubeh set od = '" + den + " " + casy[2 * i] + ":00.000', do = '" + den + " " + casy[2 * i + 1] + ":00.000', km = "
					+ (km == 0 ? "null" : km.ToString()) + " where id = " + id[i]);
			// cp_vyuctovani runs only after the legs hold their times and km.
			Execution.Sql.ExecToValue("cp_vyuctovani", prikaz);
			return prikaz;
		}

		/// <summary>
		/// Opens PrintCP from the menu item given (6 the selected order, 7 the contact's orders, 8 a
		/// blank form), works it and prints; cp.htm read back.
		/// </summary>
		private static string Tisk(int polozka, Action<Form> nastaveni, Dialogs dialogs = null)
		{
			// Called for each form shown. PrintCP gets the test's settings, then is printed and
			// closed; CisloCP is given the summary number S-7.
			Action<Form> tisk = form =>
			{
				if (form is PrintCP)
				{
					nastaveni(form);
					Click(form, "fcmdTisk1");
					Click(form, "fcmdZavrit");
				}
				else if (form is CisloCP)
				{
					Find<TextBox>(form, "textCislo").Text = "S-7";
					Click(form, "fcmdOK");
				}
			};
			// When no cp.htm was written, an empty string comes back; the refused summary relies
			// on this.
			ZahranicniTests.Nabidka(dialogs ?? new Dialogs(typeof(Form), tisk), "menuTiskPrikazu_Click", polozka);
			return File.Exists(Html) ? File.ReadAllText(Html) : "";
		}

		/// <summary>Prints the adjusted amount too (Nastavení tisku, its last row).</summary>
		private static void Upraveno(Form form)
		{
			GridTests.Edit(Find<Grid>(form, "grid3"), 5, 1, 0);
		}

		[Fact]
		public void ADomesticOrderPrintsWithItsLegsTotalsAndTheAmountInWords()
		{
			Tuzemsky("2024-03-05", "Brno", 6, 205, new[] { "06:00", "08:30", "15:00", "17:45" });
			string html = Tisk(6, form =>
			{
				Assert.Equal(true, Find<Grid>(form, "grid1")[1, 1].Value);
				Upraveno(form);
			});
			// 3467,36 less the advance of 1000 set by Tuzemsky gives 2467,36, which is also the
			// amount spelled out in words.
			foreach (string text in new[] { "CP-05", "Alfa s.r.o.", "Novák Jan", "Brno", "Soukromé vozidlo", "2B3 4567", "05.03.", "08:30", "17:45",
				"1663,68", "3467,36", "2467,36", "DVATISÍCEČTYŘISTAŠEDESÁTSEDM36/100" })
				Assert.Contains(text, html);
		}

		[Fact]
		public void AForeignOrderPrintsItsCourseSumsByCurrencyAndTheSettlementOfAdvances()
		{
			ZahranicniTests.Objednavka(true);
			// Neither statement has a where clause, so they act on every order. The advance is
			// added to each order, and the next line needs exactly one order to convert the result
			// to an int.
			Sql("update prikazy set doklady = N'CZK 0451;EUR 0452;', cislo = N'ZC-1' "
				+ "insert into prikazy_zalohy (prikaz, castka, mena, kurz, zakolik, zpusob, datum) select id, 58, 2, 25.2, 1, 1, '2024-03-04 00:00:00.000' from prikazy");
			int prikaz = Convert.ToInt32(Rows("select id from prikazy"));
			// The foreign order is settled with cpz_vyuctovani before printing.
			Execution.Sql.ExecToValue("cpz_vyuctovani", prikaz);
			string html = Tisk(6, Upraveno);
			foreach (string text in new[] { "ZC-1", "Rakousko", "hranice Česká republika / Rakousko", "30,00 EUR", "12,00 EUR", "301,86 CZK", "2921,58", "84,00",
				"Doplatek 26,00 EUR", "DVACETŠEST00/100", "0452", "DVATISÍCEDEVĚTSETDVACETJEDNA58/100", "0451" })
				Assert.Contains(text, html);
		}

		[Fact]
		public void ASummaryOfOrdersWithTheSameRatesRoundsItsBalanceToWholeCrowns()
		{
			Tuzemsky("2024-03-05", "Brno", 6, 205, new[] { "06:00", "08:30", "15:00", "17:45" });
			// The second order goes by train (means 1) with no km, and its fare is set next as
			// 150.2.
			int druhy = Tuzemsky("2024-03-12", "Plzeň", 1, 0, new[] { "07:00", "08:30", "14:00", "15:30" });
			Sql("update prikazy_radky set jizdne = 150.2 where prikaz = " + druhy);
			Action<Form> souhrn = form =>
			{
				GridTests.Edit(Find<Grid>(form, "grid2"), 1, 1, 1);
				Click(form, "buttonAll");
			};
			string html = Tisk(7, souhrn);
			// 3467,355 + 440,40 less the advances of 2000: 1907,755 paid as 1908, rounded by 0,245
			foreach (string text in new[] { "S-7", "CP-05", "CP-12", "Plzeň", "Vlak", "3907,76", "2000,00", "1908,00", "0,24", "JEDENTISÍCDEVĚTSETOSM00/100" })
				Assert.Contains(text, html);

			// orders with different meal rates are not summed up
			File.Delete(Html);
			// A different meal rate on the second order makes the summary refuse to print, so no
			// cp.htm is written.
			Sql("update prikazy set sazba5 = 150 where id = " + druhy);
			Dialogs dialogs = null;
			// The Dialogs is built here so the test can read its Messages after the print attempt.
			dialogs = new Dialogs(typeof(Form), form => { if (form is PrintCP) { souhrn(form); Click(form, "fcmdTisk1"); Click(form, "fcmdZavrit"); } });
			Assert.Equal("", Tisk(7, null, dialogs));
			Assert.Equal(new[] { "Do souhrnného tisku můžete zařadit pouze příkazy se shodnými sazbami stravného. Zkontrolujte seznam vybraných příkazů!" },
				dialogs.Messages.ToArray());
		}

		[Fact]
		public void BlankFormsPrintForDomesticAndForeignOrders()
		{
			string html = Tisk(8, form => Assert.False(Find<Grid>(form, "grid1").Visible));
			Assert.Contains("CESTOVNÍ PŘÍKAZ", html);
			Assert.DoesNotContain("Novák", html);
			// The same grid2 edit used for the summary turns the blank form into the foreign one.
			html = Tisk(8, form => GridTests.Edit(Find<Grid>(form, "grid2"), 1, 1, 1));
			Assert.Contains("ZAHRANIČNÍ", html);
		}

		[Fact]
		public void AmountsAreSpelledInCzechWords()
		{
			Ui.Run(() =>
			{
				// PrintType.Empty gives an instance only for calling Slovy.
				using (PrintCP tisk = new PrintCP(0, 1, 1, 1, PrintType.Empty, 0))
				{
					MethodInfo slovy = typeof(PrintCP).GetMethod("Slovy", BindingFlags.NonPublic | BindingFlags.Instance);
					// The helper upper-cases and strips spaces so comparisons ignore case and
					// spacing. The flag true ends with the hundredths as "50/100", while false
					// spells crowns and hellers.
					Func<string, bool, string> s = (cislo, text) => ((string)slovy.Invoke(tisk, new object[] { cislo, text })).ToUpper().Replace(" ", "");
					Assert.Equal("JEDENTISÍCDVĚSTĚTŘICETČTYŘI50/100", s("1234,50", true));
					// an empty group of thousands says nothing
					Assert.Equal("DVAMILIÓNYPATNÁCTKORUNPADESÁTHALÉŘŮ", s("2000015,50", false));
					// An exact million ends in 00/100 with no words for the empty lower groups.
					Assert.Equal("JEDENMILIÓN00/100", s("1000000", true));
					Assert.Equal("NULA00/100", s("0", true));
					// A negative amount is spelled with MÍNUS in front of its absolute value.
					Assert.Equal("MÍNUSSTOJEDENÁCT00/100", s("-111", true));
				}
			});
		}
	}
}
