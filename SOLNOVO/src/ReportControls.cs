using System.Windows.Forms;

namespace SOLNOVO
{
	#region Public enum

	// FDMain.cs holds the enums the build uses; these copies stay out of it.
#if DUPLICATE_ENUMS

	/// <summary>
	/// Yes is 0, so an uninitialised ReportPanel reads as Yes.
	/// </summary>
	public enum ReportPanel
	{
		Yes = 0,
		No
	}

	public enum ReportType
	{
		KJ = 0,
		CP
	}

	public enum WizardStep
	{
		Step1 = 0,
		Step2,
		Step3,
		Step4,
		Step5,
		Step6
	}

#endif

	#endregion

	#region ReportDetail class

	/// <summary>
	/// Fixed description of one report: title, panel switches, XSLT template, query names and
	/// column config. It is immutable after construction.
	/// </summary>
	public class ReportDetail
	{
		private string _name;
		private ReportPanel _cars;
		private ReportPanel _contacts;
		private ReportPanel _companies;
		private string _template;
		private string _headQuery;
		private string _dataQuery;
		private string _carQuery;
		private string _columns;
		private string _subjectQuery;
		private string _contactQuery;

		/// <summary>
		/// The arguments are positional and several share a type, so swapping two strings still
		/// compiles; keep the order matching the fields.
		/// </summary>
		public ReportDetail(string name, ReportPanel cars, ReportPanel contacts, 
			ReportPanel companies, string template, string headQuery, string dataQuery, 
			string carQuery, string columns, string subjectQuery, string contactQuery)
		{
			this._name = name;
			this._cars = cars;
			this._contacts = contacts;
			// The contacts and companies settings are stored but have no getters here.
			this._companies = companies;

			this._template = template;
			this._headQuery = headQuery;
			this._dataQuery = dataQuery;
			this._carQuery = carQuery;
			this._columns = columns;

			this._subjectQuery = subjectQuery;
			this._contactQuery = contactQuery;
		}

		#region Public properties

		public string Name
		{
			get { return this._name; }
		}

		public ReportPanel Cars
		{
			get { return this._cars; }
		}

		public string Template
		{
			get { return this._template; }
		}

		public string HeadQuery
		{
			get { return this._headQuery; }
		}

		public string DataQuery
		{
			get { return this._dataQuery; }
		}

		public string CarQuery
		{
			get { return this._carQuery; }
		}

		public string Columns
		{
			get { return this._columns; }
		}

		public string SubjectQuery
		{
			get { return this._subjectQuery; }
		}

		public string ContactQuery
		{
			get { return this._contactQuery; }
		}

		#endregion
	}

	#endregion
}
