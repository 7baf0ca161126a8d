using System;
using System.Reflection;
using System.Windows.Forms;
using SG2005;
using SOLNOVO;
using Xunit;
using static SOLNOVO.Tests.FirmyTests;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// Foreign travel orders (Cestovní příkazy, licensed apart from the domestic ones; the tests
	/// start behind the check): Prikaz with countries, its advances (Zaloha), the course with the
	/// border crossings (PrubehZC) and the settlement by currency, on the SQL Server stand-in.
	/// </summary>
	public class ZahranicniTests
	{
		public ZahranicniTests()
		{
			Sql("delete from prikazy delete from prikazy_mista delete from prikazy_prubeh delete from prikazy_radky delete from prikazy_zalohy "
				+ "delete from prikazy_meny delete from prikazy_smeny delete from prikazy_tranzit delete from auta delete from kontakty delete from firmy");
			Sql("insert into firmy (nazev) values (N'Alfa s.r.o.') "
				+ "insert into kontakty (firma, jmeno, prijmeni) select id, N'Jan', N'Novák' from firmy "
				+ "insert into auta (firma, znacka, spz, typ, palivo) select id, N'Focus', N'2B3 4567', 1, 6 from firmy");
			AutaTests.Normy("6,5");
		}

		/// <summary>
		/// A foreign order by the private car Praha – Vídeň – Praha on 5 and 6 March 2024 (16 hours
		/// abroad each day); with legs, its course with the times already entered.
		/// </summary>
		internal static int Objednavka(bool prubeh)
		{
			Sql("insert into prikazy (kontakt, firma, rok, datum, hodina, pocatek, zemep, jednani, zemej, konec, zemek, datumkonec, prostredek, auto, "
				+ "sazba5, sazba12, sazba18, kraceni5, kraceni12, kraceni18, kapesne, typ) select k.id, k.firma, 2024, '2024-03-05 00:00:00.000', "
				+ "'2024-03-05 06:00:00.000', N'Praha', 200, N'Vídeň', 203, N'Praha', 200, '2024-03-06 00:00:00.000', 6, a.id, 140, 212, 333, 25, 25, 25, 40, 0 "
				+ "from kontakty k, auta a");
			int prikaz = Convert.ToInt32(Rows("select id from prikazy"));
			if (prubeh)
			{
				Execution.Sql.Execute("cp_mistaprechody", prikaz);
				string[] casy = { "05 06:00|05 08:00|120", "05 08:00|05 09:00|60", "06 15:00|06 16:00|60", "06 16:00|06 18:00|120" };
				string[] id = Rows("select id from prikazy_prubeh order by id").Split(';');
				for (int i = 0; i < 4; i++)
				{
					string[] c = casy[i].Split('|');
					Sql("update prikazy_prubeh set od = '2024-03-" + c[0] + ":00.000', do = '2024-03-" + c[1] + ":00.000', km = " + c[2] + " where id = " + id[i]);
				}
			}
			return prikaz;
		}

		/// <summary>
		/// Runs the menu's handler given with the contact and year 2024 picked in the contacts panel
		/// (its item of the Cestovní příkazy menu as the sender), while the dialogs are worked.
		/// </summary>
		internal static void Nabidka(Dialogs dialogs, string handler, int item)
		{
			Ui.Run(() =>
			{
				using (MainForm main = new MainForm())
				{
					main.Show();
					Application.DoEvents();
					typeof(MainForm).GetMethod("menuZobrazitCP_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty });
					TreeView strom = Find<TreeView>(main, "treeView1");
					strom.SelectedNode = strom.Nodes[0].Nodes[0].Nodes[0];
					Find<AlbeLio.CPNavigace>(main, "cpNavigace1").VybratRok(2024);
					if (Find<ListView>(main, "lvPrikazy").Items.Count > 0)
						Find<ListView>(main, "lvPrikazy").Items[0].Selected = true;
					dialogs.Start();
					typeof(MainForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(main, new object[] { main.Menu.MenuItems[2].MenuItems[item], EventArgs.Empty });
					dialogs.Stop();
					main.Close();
				}
			});
			if (dialogs.Failure != null) throw dialogs.Failure;
		}

		/// <summary>Opens the order from the contacts panel, to be settled or not.</summary>
		private static void Otevrit(Dialogs dialogs, bool vyuctovat)
		{
			Nabidka(dialogs, "menuOtevritPrikaz_Click", vyuctovat ? 5 : 4);
		}

		/// <summary>Picks the country of the name given in VyberZeme.</summary>
		private static void Zeme(Form form, string nazev)
		{
			ListBox zeme = Find<ListBox>(form, "lbZeme");
			for (int i = 0; i < zeme.Items.Count; i++)
				if (((ListItem)zeme.Items[i]).Name == nazev) zeme.SelectedIndex = i;
			Click(form, "fcmdOK");
		}

		[Fact]
		public void ANewForeignOrderTurnsForeignWithAMeetingPlaceAbroad()
		{
			Dialogs dialogs = new Dialogs(typeof(Form), form =>
			{
				if (form is SOLNOVO.CP.VyberZeme)
					Zeme(form, "Rakousko");
				else if (form is SOLNOVO.CP.Prikaz)
				{
					Assert.Equal("1", Find<TextBox>(form, "cptyp").Text);
					Find<TextBox>(form, "textPocatekMisto").Text = "Praha";
					Find<TextBox>(form, "textJednaniMisto").Text = "Vídeň";
					Find<TextBox>(form, "textKonecMisto").Text = "Praha";
					Click(form, "butZemeJednani");
					Assert.Equal("Rakousko|0", Find<TextBox>(form, "txtZemeJ").Text + "|" + Find<TextBox>(form, "cptyp").Text);
					Find<ComboBox>(form, "comboProstredek").SelectedIndex = 0;
					Click(form, "buttonOK");
				}
			});
			Nabidka(dialogs, "menuNovyPrikaz_Click", 3);
			Assert.Equal("0|200|203|200|70|35|25", Rows("select typ, zemep, zemej, zemek, kracenizp1, kracenizp6, kracenizp12 from prikazy"));
			// its course crosses the border each way; Germany put in as a transit country on the way there
			int prikaz = Convert.ToInt32(Rows("select id from prikazy"));
			Execution.Sql.Execute("cp_mistaprechody", prikaz);
			Assert.Equal("200|203;203|;203|200;200|", Rows("select zeme, zeme_do from prikazy_prubeh order by id"));
			Assert.Equal("0", Convert.ToString(Execution.Sql.ExecToValue("cp_mistoprechodadd", Convert.ToInt32(Rows("select min(id) from prikazy_prubeh")), 202)));
			Execution.Sql.Execute("cp_mistaprechody", prikaz);
			Assert.Equal("Praha|hranice Česká republika / Německo|200;hranice Česká republika / Německo|hranice Německo / Rakousko|202;hranice Německo / Rakousko|Vídeň|203",
				Rows("select top 3 odkud, kam, zeme from prikazy_prubeh order by id"));
		}

		[Fact]
		public void AdvancesAreAddedInACurrencyAtARateChangedAndDeleted()
		{
			int prikaz = Objednavka(true);
			Execution.Sql.ExecToValue("cpz_vyuctovani", prikaz);
			string prepocet = null;
			bool zavreno = false;
			Dialogs dialogs = new Dialogs(typeof(Form), form =>
			{
				if (form is SOLNOVO.CP.Zaloha && !zavreno)
				{
					// the first new advance closed by the window's close button leaves no row
					zavreno = true;
					form.Close();
				}
				else if (form is SOLNOVO.CP.Zaloha && Find<TextBox>(form, "castka").Text == "")
				{
					ComboBox meny = Find<ComboBox>(form, "comboMeny");
					for (int i = 0; i < meny.Items.Count; i++)
						if (((ListItem)meny.Items[i]).Name == "EUR") meny.SelectedIndex = i;
					Find<TextBox>(form, "castka").Text = "8,04";
					Find<TextBox>(form, "kurs").Text = "25,2";
					Find<RadioButton>(form, "rKarta").Checked = true;
					Find<ComboBox>(form, "comboUcel").Text = "Ubytování";
					prepocet = Find<Label>(form, "labelKc").Text;
					Click(form, "buttonOk");
				}
				else if (form is SOLNOVO.CP.Zaloha)
				{
					// the rate for 100 units; the purpose stays
					Assert.Equal("Ubytování", Find<ComboBox>(form, "comboUcel").Text);
					Find<ComboBox>(form, "flatComboBox3").SelectedIndex = 2;
					prepocet += "|" + Find<Label>(form, "labelKc").Text;
					Click(form, "buttonOk");
				}
				else if (form is SOLNOVO.CP.Prikaz)
				{
					Find<TabControl>(form, "tabPrikaz").SelectedTab = Find<TabPage>(form, "tabZalohy");
					Click(form, "buttonZalohaAdd");
					Click(form, "buttonZalohaAdd");
					Grid zalohy = Find<Grid>(form, "gridZalohy");
					Assert.Equal("8,04|EUR|25,2|202,61", zalohy[2, 0].Value + "|" + zalohy[2, 1].Value + "|" + zalohy[2, 2].Value + "|" + zalohy[2, 3].Value);
					GridTests.Click(zalohy, 2, 4);
					Click(form, "buttonZalohaSet");
					Assert.Equal("za 100|2,03", zalohy[3, 2].Value + "|" + zalohy[2, 3].Value);
					Assert.Equal("Úbytek z výpisu platební karty", zalohy[2, 5].Value);
					// the advance counts in the euro column of the settlement: 84 − 8.04 €, kept at its
					// cents, so the rate typed in leaves the euros unchanged by hand
					Grid prepocty = Find<Grid>(form, "gridPrepocty");
					Assert.Equal("75,96", prepocty[5, 2].Value);
					GridTests.Edit(prepocty, 7, 2, "25,2");
					Assert.Equal("0", Rows("select count(valuty) from prikazy_meny"));
					GridTests.Click(zalohy, 2, 4);
					Click(form, "buttonZalohaDel");
					Assert.Equal(2, zalohy.RowsCount);
					Click(form, "buttonOK");
				}
			});
			Otevrit(dialogs, false);
			Assert.Equal("Částka přepočítaná na Kč: 202,61|Částka přepočítaná na Kč: 2,03", prepocet);
			Assert.Equal("", Rows("select id from prikazy_zalohy"));
		}

		[Fact]
		public void AForeignOrderIsSettledFromItsBorderCrossingsByCurrencyAndCancelled()
		{
			Objednavka(true);
			Dialogs dialogs = new Dialogs(typeof(Form), form =>
			{
				if (form is SOLNOVO.CP.VyberZeme)
					Zeme(form, "Rakousko");
				else if (form is SOLNOVO.CP.PrubehZC)
				{
					Grid grid = Find<Grid>(form, "grid1");
					Assert.Equal("hranice Česká republika / Rakousko|Česká republika|Vídeň", grid[1, 2].Value + "|" + grid[1, 3].Value + "|" + grid[2, 2].Value);
					// a transit country fits only where the leg ends at a border
					GridTests.Click(grid, 2, 3);
					Assert.False(Find<Button>(form, "buttonTransit").Enabled);
					GridTests.Click(grid, 1, 3);
					Assert.True(Find<Button>(form, "buttonTransit").Enabled);
					Click(form, "buttonTransit");
					Click(form, "buttonOK");
				}
				else if (form is SOLNOVO.CP.Prikaz)
				{
					for (int i = 0; i < 200 && Find<TextBox>(form, "cpstav").Text != "2"; i++)
					{
						Application.DoEvents();
						System.Threading.Thread.Sleep(10);
					}
					Grid naroky = Find<Grid>(form, "gridNaroky");
					// 16 hours in Austria each day: two thirds of 45 € and 40 % pocket money; 120 km each
					// way at home and 60 abroad, by the private car: 5.60 Kč/km and 6.5 l at 38.70 Kč
					Assert.Equal("203|EUR|30|0,4|12", naroky[4, 3].Value + "|" + naroky[5, 3].Value + "|" + naroky[4, 10].Value + "|" + naroky[4, 11].Value + "|" + naroky[4, 12].Value);
					Assert.Equal(672.0, (double)naroky[2, 6].Value, 2);
					Assert.Equal(301.86, (double)naroky[2, 7].Value, 2);
					Assert.Equal("Celkem CZK|2921,58|Celkem EUR|84", naroky[10, 1].Value + "|" + naroky[10, 16].Value + "|" + naroky[11, 1].Value + "|" + naroky[11, 17].Value);
					// lodging abroad in euros
					GridTests.Edit(naroky, 6, 13, "30");
					Assert.Equal("114", Convert.ToString(naroky[11, 17].Value));
					Grid prepocty = Find<Grid>(form, "gridPrepocty");
					Assert.Equal("CZK|EUR|2921,58|114,00", prepocty[0, 1].Value + "|" + prepocty[0, 2].Value + "|" + prepocty[5, 1].Value + "|" + prepocty[5, 2].Value);
					// the euros converted into crowns at 25.20
					GridTests.Edit(prepocty, 7, 2, "25,2");
					GridTests.Edit(prepocty, 6, 2, 1);
					Assert.Equal("2872,80|5794,38", prepocty[9, 2].Value + "|" + prepocty[10, 1].Value);
					// 250 Kč changed for 10 € abroad
					Grid smeny = Find<Grid>(form, "gridSmeny");
					GridTests.Edit(smeny, 1, 2, "250");
					GridTests.Edit(smeny, 1, 3, 1);
					GridTests.Edit(smeny, 1, 4, "10");
					GridTests.Edit(smeny, 1, 5, 2);
					Assert.Equal("250|100|10|2", Rows("select cast(castka as int), mena_z, cast(castka2 as int), mena_na from prikazy_smeny"));
					Click(form, "buttonStorno");
					Assert.Equal("1", Find<TextBox>(form, "cpstav").Text);
					Click(form, "buttonOK");
				}
			});
			Otevrit(dialogs, true);
			Assert.Equal(new[] { "Tranzitní země nemůže být stejná jako cílová země" }, dialogs.Messages.ToArray());
			Assert.Equal("1|0", Rows("select stav, count(r.id) from prikazy p left join prikazy_radky r on r.prikaz = p.id group by stav"));
		}

		/// <summary>A leg of the order's course in a country, on 5 March 2024.</summary>
		private static void Usek(string od, string @do, int zeme)
		{
			Sql("insert into prikazy_prubeh (prikaz, odkud, kam, od, do, prostredek, zeme) select id, N'A', N'B', '2024-03-05 " + od + ":00.000', '2024-03-05 "
				+ @do + ":00.000', 1, " + zeme + " from prikazy");
		}

		[Fact]
		public void TheDayAbroadTakesTheRateOfTheCountryOfMostTimeAndEachCurrencyIsBalancedAtItsRate()
		{
			int prikaz = Objednavka(false);
			Sql("update prikazy set datumkonec = '2024-03-05 00:00:00.000', prostredek = 1, auto = null");
			// Praha – Germany from 8 to 12 – Poland from 12 to 23 – Praha: 15 hours abroad, most in Poland:
			// two thirds of its 40 €
			Usek("06:00", "08:00", 200);
			Usek("08:00", "12:00", 202);
			Usek("12:00", "13:00", 204);
			Usek("21:00", "23:00", 204);
			Usek("23:00", "23:59", 200);
			Execution.Sql.ExecToValue("cpz_vyuctovani", prikaz);
			Assert.Equal("200||;202||;204||;204|26|10;200||", Rows("select zeme, cast(stravne as int), cast(kapesne as int) from prikazy_radky order by id"));
			// Germany from 8 to 17, Poland from 17 to 20: 12 hours, a third of the German 45 €; and 6
			// hours at home, the domestic 140 Kč
			Sql("update prikazy_prubeh set do = '2024-03-05 17:00:00.000' where zeme = 202 "
				+ "update prikazy_prubeh set od = '2024-03-05 17:00:00.000', do = '2024-03-05 18:00:00.000' where id = (select min(id) from prikazy_prubeh where zeme = 204) "
				+ "update prikazy_prubeh set od = '2024-03-05 19:00:00.000', do = '2024-03-05 20:00:00.000' where id = (select max(id) from prikazy_prubeh where zeme = 204) "
				+ "update prikazy_prubeh set od = '2024-03-05 20:00:00.000' where id = (select max(id) from prikazy_prubeh)");
			Execution.Sql.ExecToValue("cpz_vyuctovani", prikaz);
			Assert.Equal("200||;202|15|6;204||;204||;200|140|", Rows("select zeme, cast(stravne as int), cast(kapesne as int) from prikazy_radky order by id"));

			// advances: 20 € in cash and 1000 zlotys at 580 Kč for 100, and 250 Kč changed for 10 € on
			// the way; the euros are settled in crowns
			Sql("insert into prikazy_zalohy (prikaz, castka, mena, kurz, zakolik) select id, 20, 2, 25, 1 from prikazy "
				+ "insert into prikazy_zalohy (prikaz, castka, mena, kurz, zakolik) select id, 1000, 6, 580, 100 from prikazy "
				+ "insert into prikazy_smeny (prikaz, castka, mena_z, castka2, mena_na) select id, 250, 100, 10, 2 from prikazy");
			System.Xml.XPath.XPathNodeIterator zalohy = Execution.Sql.ExecToXPathIterator("cp_zalohy", "/row", prikaz);
			zalohy.MoveNext();
			zalohy.MoveNext();
			Assert.Equal("za 100|5800,00", zalohy.Current.GetAttribute("zakolik", "") + "|" + zalohy.Current.GetAttribute("kc", ""));
			Execution.Sql.ExecToXPathIterator("cp_zalohyprehled", "/row", prikaz);
			Sql("update prikazy_meny set namenu = 100 where mena = 2");
			System.Xml.XPath.XPathNodeIterator prehled = Execution.Sql.ExecToXPathIterator("cp_zalohyprehled", "/row", prikaz);
			string vysledek = "";
			while (prehled.MoveNext())
				vysledek += prehled.Current.GetAttribute("zkratka", "") + " " + prehled.Current.GetAttribute("doplatek", "") + " " + prehled.Current.GetAttribute("prepocteno", "")
					+ " " + prehled.Current.GetAttribute("upraveno", "") + " " + prehled.Current.GetAttribute("doplatek_kc", "") + ";";
			// crowns: 140 + 250 Kč less the 9 € returned at 25 Kč; euros: 21 − 30; zlotys: 1000 to return, 5800 Kč
			Assert.Equal("CZK 390,00  165,00 ;EUR -9,00 -225,00 0,00 -225,00;PLN -1000,00  -1000,00 -5800,00;", vysledek);
		}
	}
}
