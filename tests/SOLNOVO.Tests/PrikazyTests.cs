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
		public PrikazyTests()
		{
			Sql("delete from prikazy delete from prikazy_mista delete from kontakty delete from divize delete from firmy delete from cp_ucely");
			Sql("insert into firmy (nazev) values (N'Alfa s.r.o.') "
				+ "insert into divize (firma, nazev) select id, N'Obchod' from firmy "
				+ "insert into kontakty (firma, jmeno, prijmeni, divize) select f.id, N'Jan', N'Novák', d.id from firmy f join divize d on d.firma = f.id "
				+ "insert into kontakty (firma, jmeno, prijmeni) select id, N'Petr', N'Svoboda' from firmy "
				+ "insert into cp_ucely (nazev) values (N'Jednání se zákazníkem')");
		}

		[Fact]
		public void ContactsAreBrowsedByCompanyDivisionAndYearWithTheirOrders()
		{
			Sql("insert into prikazy (kontakt, firma, rok, datum, pocatek, jednani, konec, ucel, stav) "
				+ "select k.id, k.firma, 2024, '2024-03-05 00:00:00.000', N'Praha', N'Brno', N'Praha', u.id, 2 from kontakty k, cp_ucely u where k.prijmeni = N'Novák' "
				+ "insert into prikazy (kontakt, firma, rok, datum, pocatek, jednani, konec) "
				+ "select id, firma, 2024, '2024-04-10 00:00:00.000', N'Praha', N'Plzeň', N'Praha' from kontakty where prijmeni = N'Novák'");
			Prikazy(main =>
			{
				TreeView strom = Find<TreeView>(main, "treeView1");
				TreeNode firma = strom.Nodes[0];
				Assert.Equal("Alfa s.r.o.|Bez útvaru|Svoboda Petr|Obchod|Novák Jan",
					firma.Text + "|" + firma.Nodes[0].Text + "|" + firma.Nodes[0].Nodes[0].Text + "|" + firma.Nodes[1].Text + "|" + firma.Nodes[1].Nodes[0].Text);

				strom.SelectedNode = firma.Nodes[1].Nodes[0];
				Find<AlbeLio.CPNavigace>(main, "cpNavigace1").VybratRok(2024);
				ListView prikazy = Find<ListView>(main, "lvPrikazy");
				Assert.Equal(2, prikazy.Items.Count);
				Assert.Equal("05.03.2024|Praha - Brno - Praha|Jednání se zákazníkem|vyúčtován", Radek(prikazy.Items[0]));
				Assert.Equal("10.04.2024|Praha - Plzeň - Praha||před cestou", Radek(prikazy.Items[1]));
				// the years with orders are enabled, and the contact with an order not settled yet
				// gets the icon for it
				Assert.Equal(Color.Black, Rok(main, "2024").ForeColor);
				Assert.Equal(Color.DarkGray, Rok(main, "2023").ForeColor);
				Assert.Equal(5, firma.Nodes[1].Nodes[0].ImageIndex);
			});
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
					Assert.False(main.Menu.MenuItems[2].Enabled);
					typeof(MainForm).GetMethod("menuZobrazitCP_Click", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(main, new object[] { null, EventArgs.Empty });
					Application.DoEvents();
					work(main);
					main.Close();
				}
			});
		}

		private static string Radek(ListViewItem item)
		{
			return item.SubItems[1].Text + "|" + item.SubItems[2].Text + "|" + item.SubItems[3].Text + "|" + item.SubItems[4].Text;
		}

		/// <summary>The year's label in the year bar.</summary>
		private static Label Rok(Form main, string rok)
		{
			foreach (Control control in Find<AlbeLio.CPNavigace>(main, "cpNavigace1").Controls)
				foreach (Control label in control.Controls)
					if (label is Label && label.Text == rok) return (Label)label;
			throw new Exception("no label " + rok);
		}
	}
}
