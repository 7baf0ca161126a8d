/*
 * Defines the event-argument classes that carry data about company, map, message, action, contact
 * and route changes between senders and handlers, plus the static Execution holder of shared
 * application settings. Most argument classes are mutable bags: the constructor sets one or two
 * key values and the sender fills the rest through setters, so unset fields keep their defaults
 * (null, 0, false or DateTime.MinValue). Execution is set up by its static constructor before
 * first use and exposes the startup folder, the SQL and XML providers, and a file-existence check
 * that depends on the shared type flag.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Data.SqlClient;
using System.Web.Services;

using XmlServer.Providers;

namespace SOLNOVO
{
	#region Enum
	#region SOLNOVO
    /// <summary>
    /// All seven values are fixed by the constructor and exposed only through getters, so a handler
    /// cannot change what later handlers of the same event will see.
    /// </summary>
    public class CompanyChangedEventArgs : EventArgs
    {
        int companyID;
        int carID;
        string companyName;
        string carName;
        int month, year;
        int typ;

        public CompanyChangedEventArgs(int companyID, int carID, string companyName, string carName, int month,int year, int typ)
        {
            this.companyID = companyID;
            this.carID = carID;
            this.companyName = companyName;
            this.carName = carName;
            this.month = month;
            this.year = year;
            this.typ = typ;
        }

        public int CarID
        {
            get { return carID; }
        }
        public int CompanyID
        {
            get { return companyID; }
        }
        public string CompanyName
        {
            get { return companyName; }
        }
        public string CarName
        {
            get { return carName; }
        }
        public int Month
        {
            get { return month; }
        }
        public int Year
        {
            get { return year; }
        }
        public int Typ
        {
            get { return typ; }
        }
    }

    /// <summary>
    /// Only the navigation type is required when the object is built. Text and Popis stay null, the
    /// numbers stay 0 and Pridat stays false until the raiser sets them, so handlers should not
    /// assume they are filled.
    /// </summary>
    public class MapNavigationEventArgs : EventArgs
    {
        NavigationType type;
        string text;
        string popis;
        int id;
        double x;
        double y;
        int idKategorie;
        int idObjektu;
        int typtrasy;
        Zobrazit zobrazit;
        bool pridat;

        public MapNavigationEventArgs(NavigationType type)
        {
            this.type = type;
        }
        public NavigationType Type
        {
            get { return type; }
            set { type = value; }
        }
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public string Popis
        {
            get { return popis; }
            set { popis = value; }
        }
        /// <summary>
        /// Number reads and writes the private id field, so the identifier is set and read only
        /// through Number.
        /// </summary>
        public int Number
        {
            get { return id; }
            set { id = value; }
        }
        public double X
        {
            get { return x; }
            set { x = value; }
        }
        public double Y
        {
            get { return y; }
            set { y = value; }
        }
        public int IDKategorie
        {
            get { return idKategorie; }
            set { idKategorie = value; }
        }
        public int IDObjektu
        {
            get { return idObjektu; }
            set { idObjektu = value; }
        }
        public int TypTrasy
        {
            get { return typtrasy; }
            set { typtrasy = value; }
        }
        public Zobrazit Zobrazeni
        {
            get { return zobrazit; } 
            set { zobrazit = value; }
        }
        public bool Pridat
        {
            get { return pridat; }
            set { pridat = value; }
        }
    }

	/// <summary>
	/// The raiser fills this after construction. MapName starts as an empty string, while Text and
	/// RouteName start as null, so handlers that concatenate or compare them treat the two cases
	/// differently.
	/// </summary>
	public class MapEventAndPropArgs : EventArgs
	{
		MapEventsAndProp type;
		string text;
		int id;
		int map_id;
        string map_name = "";
		int zoom_id;
        int routeid;
        string routename;
        double routelength;
        int routetime;
		bool sendToAppInfo;

        DateTime datumPrikazu;
        /// <summary>
        /// Stays DateTime.MinValue unless the raiser assigns it, so a handler can test against
        /// MinValue to see whether a time was supplied.
        /// </summary>
        public DateTime DatumPrikazu
        {
            get { return datumPrikazu; }
            set { datumPrikazu = value; }
        }
        
		public MapEventAndPropArgs(MapEventsAndProp type)
		{
			this.type = type;
		}
        public MapEventsAndProp Type
        {
            get { return type; }
            set { type = value; }
        }
		public string Text
		{
			get { return text; }
			set { text = value;	}
		}
		public bool SendToAppInfo
		{
			get{return sendToAppInfo;}
			set{sendToAppInfo = value;}
		}
        public int Number
        {
            get { return id; }
            set { id = value; }
        }
		public int MapID 
		{
			get { return map_id; }
			set { map_id = value; }
		}
		public int ZoomID 
		{
			get { return zoom_id; }	
			set { zoom_id =value; }
		}
        public string MapName
        {
            get { return map_name; }
            set { map_name = value; }
        }
        public int RouteID
        {
            get { return routeid; }
            set { routeid = value; }
        }
        public string RouteName
        {
            get { return routename; }
            set { routename = value; }
        }
        public double RouteLength
        {
            get { return routelength; }
            set { routelength = value; }
        }
        public int RouteTime
        {
            get { return routetime; }
            set { routetime = value; }
        }
	}

	/// <summary>
	/// Built with no arguments. The icon defaults to IconType.NoChange, the three texts and
	/// Uzaverka to empty strings, and Warning to null.
	/// </summary>
	public class MessageEventArgs : EventArgs
	{
		MessageType type;
        Warnings warnings;
		IconType icon = IconType.NoChange;
        DateTime datum;
        string uzaverka = "";

        string text1 = "";
        string text2 = "";
        string text3 = "";


		public MessageEventArgs()
		{
		}
        public string Uzaverka
        {
            get { return uzaverka; }
            set { uzaverka = value; }
        }
		public Warnings Warning
		{
			get { return warnings;}
			set { warnings = value;	}
		}
 		/// <summary>
 		/// Despite its name, Type reads and writes the icon field; the MessageType of the event is
 		/// exposed separately through EventType.
 		/// </summary>
 		public IconType Type
		{
			get { return icon; }
			set { icon = value; }
		}
        public MessageType EventType
        {
            get { return type; }
            set { type = value; }
        }
        public string Text1
        {
            get { return text1; }
            set { text1 = value; }
        }
        public string Text2
        {
            get { return text2; }
            set { text2 = value; }
        }
        public string Text3
        {
            get { return text3; }
            set { text3 = value; }
        }
        /// <summary>
        /// Like the other DatumPrikazu, this holds DateTime.MinValue until it is set.
        /// </summary>
        public DateTime DatumPrikazu
        {
            get { return datum; }
            set { datum = value; }
        }
	}

	/// <summary>
	/// Trasa is null unless the raiser assigns a TrasaBuffer after construction, so handlers of
	/// actions that need no route must not dereference it.
	/// </summary>
	public class ActionEventArgs : EventArgs
	{
		ActionType action;
        TrasaBuffer trasa;

        public ActionEventArgs(ActionType action)
		{
			this.action = action;
		}
        public ActionType Action
        {
            get { return action; }
            set { action = value; }
        }
        public TrasaBuffer Trasa
        {
            get { return trasa; }
            set { trasa = value; }
        }
    }

	public class CPActionEventArgs : EventArgs
	{
		CPActionType action;

		public CPActionEventArgs(CPActionType action)
		{
			this.action = action;
		}
        public CPActionType Action
        {
            get { return action; }
            set { action = value; }
        }
    }

	/// <summary>
	/// Read-only: the bool is fixed at construction, so every handler sees the same value.
	/// </summary>
	public class BoolValueChangedEventArgs : EventArgs
	{
		bool value;

		public BoolValueChangedEventArgs(bool value)
		{
			this.value = value;
		}
        public bool Value
        {
            get { return value; }
        }
    }

	public class DataGridFormatCellEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Validation of the text typed into an InputBox: setting Cancel keeps the box open and shows
	/// Message.
	/// </summary>
	public class InputBoxValidatingArgs : EventArgs
	{
		string text;
		string message;
		bool cancel;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
	#endregion

	#region mms from Warning
	/// <summary>
	/// A plain holder rather than an EventArgs, passed to handlers through
	/// MessageEventArgs.Warning. TachoDate is typed object and is null until set, so readers must
	/// check and cast it before use.
	/// </summary>
	public class Warnings
	{
        int car;
		int tacho;
		object tachoDate;

		public Warnings(int car)
		{
			this.car = car;
		}
		public object TachoDate
		{
			get{return tachoDate;}
			set{tachoDate = value;}
		}
		public int TachoRozdil
		{
			get{return tacho;}
			set{tacho = value;}
		}
	    public int Car
        {
            get { return car; }
            set { car = value; }
        }
	}
	#endregion

    #region kontakty
    #region ContactChangedEventArgs
    /// <summary>
    /// Holds only a reference to a KontaktInfo. The property has no setter, but the KontaktInfo it
    /// returns is mutable, so a handler can still change the contact fields that later handlers
    /// see.
    /// </summary>
    public class ContactChangedEventArgs : EventArgs
    {
        KontaktInfo info;

        public ContactChangedEventArgs(KontaktInfo info)
        {
            this.info = info;
        }
        public KontaktInfo Info
        {
            get { return info; }
        }
    }
    #endregion

    #region KontaktInfo
    /// <summary>
    /// The constructor sets five values. AutoID stays null and Year stays 0 until they are assigned
    /// through their setters.
    /// </summary>
    public class KontaktInfo
    {
        string firma;
        int firmaID;
        string jmeno;
        int kontaktID;
        object autoID;
        int year;
        int typ;


        public KontaktInfo(string firma, int firmaID, string jmeno, int kontaktID, int typ)
        {
            this.firma = firma;
            this.firmaID = firmaID;
            this.jmeno = jmeno;
            this.kontaktID = kontaktID;
            this.typ = typ;
        }
        public string Firma
        {
            get { return firma; }
            set { firma = value; }
        }
        public int FirmaID
        {
            get { return firmaID; }
            set { firmaID = value; }
        }
        public string Jmeno
        {
            get { return jmeno; }
            set { jmeno = value; }
        }
        public int KontaktID
        {
            get { return kontaktID; }
            set { kontaktID = value; }
        }
        public object AutoID
        {
            get { return autoID; }
            set { autoID = value; }
        }
        public int Year
        {
            get { return year; }
            set { year = value; }
        }
        public int Typ
        {
            get { return typ; }
            set { typ = value; }
        }
    }
    #endregion
    #endregion

    #region route
    public class RouteChangedEventArgs : EventArgs 
    {
        RouteChangedType type;
        int delkaTrasy;
        DateTime casTrasy;
        string popisTrasy;
        VolbaMapy zdroj;
        /// <summary>
        /// An untyped ArrayList that is null until PrubehCesty is assigned, so readers must check
        /// for null and cast each element.
        /// </summary>
        System.Collections.ArrayList prubeh;        // prubeh cesty

        public RouteChangedEventArgs(RouteChangedType type)
        {
            this.type = type;
        }
        public RouteChangedType Type
        {
            get { return type; }
            set { type = value; }
        }
        public DateTime CasTrasy
        {
            get { return casTrasy; }
            set { casTrasy = value; }
        }
        public int DelkaTrasy
        {
            get { return delkaTrasy; }
            set { delkaTrasy = value; }
        }
        public string PopisTrasy
        {
            get { return popisTrasy; }
            set { popisTrasy = value; }
        }
        public VolbaMapy Zdroj
        {
            get { return zdroj; }
            set { zdroj = value; }
        }
        public System.Collections.ArrayList PrubehCesty
        {
            get { return prubeh; }
            set { prubeh = value; }
        }

    }
    #endregion 
    #endregion

  	#region Execution
	/// <summary>
	/// A static class-level holder: the static constructor runs once, before the first access to
	/// any static member, so Path, Sql and Xml are ready by the time any caller reads them.
	/// </summary>
	public class Execution
	{
        public static string Path;
        public static MSSqlProvider Sql;
        public static XmlProvider Xml;
        public static bool type;

        static Execution()
        {
            // The trailing backslash lets callers append a bare file name directly, as FileExists
            // does with Path + fileName.
            Path = Application.StartupPath + "\\";
            type = true;
            // Path must be assigned before this line because both providers receive it. Reordering
            // these lines would pass null to the constructors.
            Sql = new MSSqlProvider(Path, "mssqlprovider.xml");
            // Created after Sql. The same instance is shared through the public static field by
            // every caller that uses Execution.Xml.
            Xml = new XmlProvider(Path, "");
        }
        public static bool FileExists(string fileName)
        {
            // type is public and set to true by the static constructor, so the lookup changes for
            // every caller if any code resets it. For example, with type true,
            // FileExists("data.xml") checks Path + "data.xmlc"; with type false it checks Path +
            // "data.xml".
            if (type)
            {
                fileName += "c";
            }
            // File.Exists returns false instead of throwing for an invalid path or a missing file,
            // so callers get a plain bool. If fileName is null and type is true, C# concatenation
            // turns it into "c", and Path + "c" is checked.
            return System.IO.File.Exists(Path + fileName);
        }
	}
	#endregion
}
