using System;
using System.Windows.Forms;

namespace SOLNOVO
{
	/// <summary>
	/// The map panels: the map and its navigation reach each other only through the static events
	/// and texts of the main window.
	/// </summary>
	public partial class MainForm
	{
		private static Mapy _mapy;
		private MapyNav _mapyNav;
		/// <summary>the travel order the map's route is for</summary>
		private int _prikazMapy;

		public static string ZoomText
		{
			get { return _mapy.PMZoomsText; }
		}

		public static string RoutingCriteriumText
		{
			get { return _mapy.PMRoutingCriteriumText; }
		}

		public static string UserCategoryText
		{
			get { return _mapy.PMUserCategoryText; }
		}

		public static string UserObjectText
		{
			get { return _mapy.PMUserObjectText; }
		}

		public static void SetCategoryID(int categoryID)
		{
			_mapy.CategoryID = categoryID;
		}

		/// <summary>
		/// The map is loaded before its navigation panel, whose Load reads the texts above, and the
		/// licence before the map, which reads it. The navigation then learns whom its route is for:
		/// the log book (its trip), the travel order selected (its course, from its day) or nobody.
		/// </summary>
		private void menuMapy_Click(object sender, System.EventArgs e)
		{
			MapEventAndPropArgs volani = new MapEventAndPropArgs(MapEventsAndProp.CallFromMain);
			_volbaMapy = VolbaMapy.Main;
			_prikazMapy = 0;
			if (Polozka(sender, menuMapaKJ))
			{
				volani = new MapEventAndPropArgs(MapEventsAndProp.CallFromKJ);
				_volbaMapy = VolbaMapy.KJ;
			}
			else if (Polozka(sender, menuMapaCP))
			{
				if (_kontakt == null || lvPrikazy.SelectedItems.Count == 0)
				{
					MessageBox.Show("Vyberte cestovní příkaz.", "Mapy");
					return;
				}
				_prikazMapy = Convert.ToInt32(lvPrikazy.SelectedItems[0].Text);
				volani = new MapEventAndPropArgs(MapEventsAndProp.CallFromCP);
				volani.DatumPrikazu = Convert.ToDateTime(lvPrikazy.SelectedItems[0].SubItems[1].Text);
				_volbaMapy = VolbaMapy.CP;
			}
			if (_mapy == null)
			{
				_mapy = new Mapy();
				_mapy.MdiParent = this;
				_mapy.MapChanged += new Mapy.MapsChangedEventHandler(mapy_MapChanged);
				_mapy.Closed += new System.EventHandler(mapy_Closed);
				_mapy.Show();

				_mapyNav = new MapyNav();
				_mapyNav.MdiParent = this;
				_mapyNav.MapNavigationChanged += new MapyNav.MapNavigationEventHandler(mapyNav_MapNavigationChanged);
				_mapyNav.RouteNavigationChanged += new MapyNav.MapRouteEventHandler(mapyNav_RouteNavigationChanged);
				_mapyNav.Show();
			}
			mapy_MapChanged(this, volani);
		}

		private void mapy_Closed(object sender, System.EventArgs e)
		{
			_mapyNav.Close();
			_mapy = null;
		}

		/// <summary>
		/// A route for a travel order: its departures and arrivals (CP/CPRow, in pairs) become the
		/// legs of the order's course, which its settlement then starts from.
		/// </summary>
		private void PrubehZMapy(System.Collections.ArrayList prubeh)
		{
			Execution.Sql.Execute("cp_prubehmapa", _prikazMapy);
			for (int i = 0; i + 1 < prubeh.Count; i += 2)
			{
				CP.CPRow odjezd = (CP.CPRow)prubeh[i], prijezd = (CP.CPRow)prubeh[i + 1];
				Execution.Sql.Execute("cp_prubehmapa_add", _prikazMapy, odjezd.Misto, prijezd.Misto,
					odjezd.Datum.Date.Add(odjezd.Cas.TimeOfDay), prijezd.Datum.Date.Add(prijezd.Cas.TimeOfDay), prijezd.Delka);
			}
		}

		private void mapy_MapChanged(object sender, MapEventAndPropArgs e)
		{
			if (MapChanged != null) MapChanged(sender, e);
		}

		private void mapyNav_MapNavigationChanged(object sender, MapNavigationEventArgs e)
		{
			if (MapNavigationChanged != null) MapNavigationChanged(sender, e);
		}

		private void mapyNav_RouteNavigationChanged(object sender, RouteChangedEventArgs e)
		{
			if (e.Type == RouteChangedType.Prikaz && _prikazMapy != 0)
			{
				PrubehZMapy(e.PrubehCesty);
			}
			if (RouteNavigationChanged != null) RouteNavigationChanged(sender, e);
		}
	}
}
