using System;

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
		/// The map is loaded before its navigation panel, whose Load reads the texts above.
		/// </summary>
		private void menuMapy_Click(object sender, System.EventArgs e)
		{
			if (_mapy != null) return;

			_mapy = new Mapy();
			_mapy.MdiParent = this;
			_mapy.MapChanged += new Mapy.MapsChangedEventHandler(mapy_MapChanged);
			_mapy.Show();

			_mapyNav = new MapyNav();
			_mapyNav.MdiParent = this;
			_mapyNav.MapNavigationChanged += new MapyNav.MapNavigationEventHandler(mapyNav_MapNavigationChanged);
			_mapyNav.RouteNavigationChanged += new MapyNav.MapRouteEventHandler(mapyNav_RouteNavigationChanged);
			_mapyNav.Show();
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
			if (RouteNavigationChanged != null) RouteNavigationChanged(sender, e);
		}
	}
}
