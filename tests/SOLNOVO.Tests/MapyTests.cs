using System;
using System.Reflection;
using System.Windows.Forms;
using SG2005;
using SOLNOVO;
using Xunit;
using static SOLNOVO.Tests.FirmyTests;
using static SOLNOVO.Tests.JizdyTests;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// The map's navigation panel (MapyNav) and the main window's relays, without the map control,
	/// which Mono cannot host: a route computed on the map reaches the log book's trip, or the
	/// course of a travel order; and the map's text lists are parsed.
	/// </summary>
	public class MapyTests
	{
		/// <summary>
		/// The navigation panel joined to the main window as its map menu joins it; the map's own
		/// messages are sent through the main window's relay.
		/// </summary>
		private static MapyNav Navigace(MainForm main)
		{
			MapyNav navigace = new MapyNav();
			navigace.RouteNavigationChanged += (MapyNav.MapRouteEventHandler)Delegate.CreateDelegate(typeof(MapyNav.MapRouteEventHandler), main, "mapyNav_RouteNavigationChanged");
			return navigace;
		}

		/// <summary>What the map says, as the main window relays it.</summary>
		private static void Mapa(MainForm main, MapEventAndPropArgs e)
		{
			typeof(MainForm).GetMethod("mapy_MapChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { main, e });
		}

		/// <summary>A route of two places computed on the map: 35.7 km in 45 minutes, sent to the application.</summary>
		private static void Trasa(MainForm main)
		{
			foreach (string misto in new[] { "Praha", "Kladno" })
			{
				MapEventAndPropArgs bod = new MapEventAndPropArgs(MapEventsAndProp.Event_AddRouteInfo);
				bod.RouteID = misto.Length;
				bod.RouteName = misto;
				Mapa(main, bod);
			}
			MapEventAndPropArgs trasa = new MapEventAndPropArgs(MapEventsAndProp.RouteInfo);
			trasa.RouteLength = 35.7;
			trasa.RouteTime = 2700;
			trasa.SendToAppInfo = true;
			Mapa(main, trasa);
		}

		[Fact]
		public void ARouteFromTheMapFillsTheTripOfTheLogBook()
		{
			Sql("delete from jizdy delete from auta delete from kontakty delete from firmy");
			Sql("insert into firmy (nazev) values (N'Alfa s.r.o.') "
				+ "insert into auta (firma, znacka, spz, typ, palivo) select id, N'Octavia', N'1A2 3456', 3, 6 from firmy");
			AutaTests.Normy("6,5");
			KnihaJizd((main, jizdy, grid) =>
			{
				MapyNav navigace = Navigace(main);
				Mapa(main, new MapEventAndPropArgs(MapEventsAndProp.CallFromKJ));
				GridTests.Click(grid, 10, 2);
				Trasa(main);
				Assert.Equal("Praha;Kladno|35", grid[10, 2].Value + "|" + grid[10, 3].Value);
				navigace.Close();
			});
			Assert.Equal("Praha;Kladno|35", Rows("select trasa, delka from jizdy"));
		}

		[Fact]
		public void ARouteFromTheMapInTheTravelOrderModeBecomesTheOrdersCourse()
		{
			Sql("delete from prikazy delete from prikazy_prubeh delete from kontakty delete from firmy");
			Sql("insert into firmy (nazev) values (N'Alfa s.r.o.') insert into kontakty (firma, jmeno, prijmeni) select id, N'Jan', N'Novák' from firmy "
				+ "insert into prikazy (kontakt, firma, rok, datum, prostredek) select id, firma, 2024, '2024-03-05 00:00:00.000', 2 from kontakty");
			Sql("insert into prikazy_prubeh (prikaz, odkud, kam) select id, N'Praha', N'Brno' from prikazy");
			// the departures and arrivals the navigation panel sends in the travel order mode
			RouteChangedEventArgs trasa = new RouteChangedEventArgs(RouteChangedType.Prikaz);
			DateTime den = new DateTime(2024, 3, 5);
			trasa.PrubehCesty = new System.Collections.ArrayList {
				new SOLNOVO.CP.CPRow("Odjezd", "Praha [CZ]", den, den.AddHours(8), 0), new SOLNOVO.CP.CPRow("Příjezd", "Kladno", den, den.AddHours(8.75), 35),
				new SOLNOVO.CP.CPRow("Odjezd", "Kladno", den, den.AddHours(15), 0), new SOLNOVO.CP.CPRow("Příjezd", "Praha", den, den.AddHours(16), 36) };
			Ui.Run(() =>
			{
				using (MainForm main = new MainForm())
				{
					main.Show();
					Application.DoEvents();
					typeof(MainForm).GetField("_prikazMapy", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(main, Convert.ToInt32(Rows("select id from prikazy")));
					typeof(MainForm).GetMethod("mapyNav_RouteNavigationChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { main, trasa });
					main.Close();
				}
			});
			Assert.Equal("Praha |Kladno|2024-03-05 08:00:00|2024-03-05 08:45:00|2|35;Kladno|Praha|2024-03-05 15:00:00|2024-03-05 16:00:00|2|36",
				Rows("select odkud, kam, convert(nvarchar(19), od, 120), convert(nvarchar(19), do, 120), prostredek, km from prikazy_prubeh order by id"));
		}

		[Fact]
		public void TheMapsTextListsAreParsed()
		{
			SelsaTo.PLArrayList mista = new SelsaTo.PLArrayList("12|Praha#7|Kladno");
			Assert.Equal("12 Praha|7 Kladno", mista.Array[0].Id + " " + mista.Array[0] + "|" + mista.Array[1].Id + " " + mista.Array[1]);
			Assert.Null(new SelsaTo.PLArrayList("").Array);
			SelsaTo.PLArrayListRouting krizovatky = new SelsaTo.PLArrayListRouting("K|5|Na Knížecí||Praha#O|6|Rozvadov|42|Hraniční přechod");
			// a crossing without an object has id 0
			Assert.Equal("0|42", krizovatky.Array[0].Id + "|" + krizovatky.Array[1].Id);
		}
	}
}
