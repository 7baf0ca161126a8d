/*
 * Holds the choices of a report wizard: which report is picked (by list and index), the current
 * step, and a date range chosen by year, month or free period. The year, month and period setters
 * recompute DateFrom and DateTo only while their own mode flag is true, so a caller switching mode
 * must set the flag first and then reassign the matching value. Detail picks the ReportDetail from
 * Type and the selected index.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;

namespace SOLNOVO
{
	public class ReportSetUp
	{
		private ReportType _type;
		private WizardStep _step = WizardStep.Step1;

		/// <summary>
		/// ListKJ gets two entries in the constructor, but ListCP starts empty, so Detail in CP
		/// mode throws for any index until entries are added.
		/// </summary>
		private ArrayList _listKJ = new ArrayList();
		private ArrayList _listCP = new ArrayList();

		private int _selectedKJ;
		private int _selectedCP;

		private bool _selectedYear = true;
		private bool _selectedMonth;
		private bool _selectedPeriod;

		private int _yearIndex;
		private int _monthIndex;
		private DateTime _periodFrom;
		private DateTime _periodTo;

		private DateTime _dateFrom;
		private DateTime _dateTo;

		private int _subjectId;
		private int _contactId;

		/// <summary>
		/// Year mode is on by default, so the YearIndex assignment here sets DateFrom and DateTo to
		/// Jan 1 through Dec 31 of the current year; the month and period values are only stored.
		/// </summary>
		public ReportSetUp()
		{
			_listKJ.Add(new ReportDetail("Tisk knihy jízd - firemní vozidla", ReportPanel.Yes, ReportPanel.No, ReportPanel.Yes, "kjf.xslt", "reporthead_jizdy", "report_jizdy", "rpset_autaf", "config.kjfcols.xml", "rpset_ucel", "rpset_kontakt"));
			_listKJ.Add(new ReportDetail("Tisk knihy jízd - soukromá vozidla", ReportPanel.Yes, ReportPanel.No, ReportPanel.Yes, "kjs.xslt", "reporthead_jizdy", "report_jizdy", "rpset_autas", "config.kjscols.xml", "rpset_ucel", "rpset_kontakt"));

			this.YearIndex = DateTime.Now.Year - 2000;
			this.MonthIndex = DateTime.Now.Month - 1;

			this.PeriodFrom = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			this.PeriodTo = DateTime.Now;
		}

		#region Public properties

		public ReportType Type
		{
			get { return this._type; }
			set { this._type = value; }
		}

		public WizardStep Step
		{
			get { return this._step; }
			set { this._step = value; }
		}

		public ArrayList ListKJ
		{
			get { return this._listKJ; }
		}

		public ArrayList ListCP
		{
			get { return this._listCP; }
		}

		/// <summary>
		/// Setting either index also switches Type, so whichever index was set last decides which
		/// list Detail reads.
		/// </summary>
		public int SelectedKJ
		{
			get { return this._selectedKJ; }
			set 
			{
				this._selectedKJ = value;
				this._type = ReportType.KJ;
			}
		}

		public int SelectedCP
		{
			get { return this._selectedCP; }
			set 
			{ 
				this._selectedCP = value;
				this._type = ReportType.CP;
			}
		}

		public ReportDetail Detail
		{
			get
			{
				switch (this._type)
				{
					case ReportType.KJ:
						return this._listKJ[this._selectedKJ] as ReportDetail;
					case ReportType.CP:
						return this._listCP[this._selectedCP] as ReportDetail;
					default:
						return null;
				}
			}
		}

		public bool YearSelected
		{
			get { return this._selectedYear; }
			set { this._selectedYear = value; }
		}

		public bool MonthSelected
		{
			get { return this._selectedMonth; }
			set { this._selectedMonth = value; }
		}

		public bool PeriodSelected
		{
			get { return this._selectedPeriod; }
			set { this._selectedPeriod = value; }
		}

		public int YearIndex
		{
			get { return this._yearIndex; }
			set 
			{
				this._yearIndex = value; 

				// Negative values clamp to 0, which is the year 2000; a value of 24 gives Jan 1
				// 2024 to Dec 31 2024, both at midnight.
				if (this._yearIndex < 0) 
					this._yearIndex = 0;
				
				if (this._selectedYear)
				{
					this._dateFrom = new DateTime(this._yearIndex + 2000, 1, 1);
					this._dateTo = new DateTime(this._yearIndex + 2000, 12, 31);
				}
			}
		}

		public int MonthIndex
		{
			get { return this._monthIndex; }
			set 
			{	
				// MonthIndex is zero-based and combines with the stored year, so set YearIndex
				// first; a value outside 0 to 11 makes the DateTime constructor throw when month
				// mode is on.
				this._monthIndex = value; 
				
				if (this._selectedMonth)
				{
					this._dateFrom = new DateTime(this._yearIndex + 2000, this._monthIndex + 1, 1);
					// The end is the last day of the month, as in year mode (Dec 31):
					// MonthIndex 2 with YearIndex 24 gives Mar 1 2024 to Mar 31 2024.
					this._dateTo = this._dateFrom.AddMonths(1).AddDays(-1);
				}
			}
		}

		public DateTime PeriodFrom
		{
			get { return this._periodFrom; }
			set 
			{
				this._periodFrom = value;
				// PeriodTo is not checked against PeriodFrom, and if more than one mode flag is
				// true, whichever setter ran last decides the dates.
				if (this._selectedPeriod)
					this._dateFrom = this._periodFrom;
			}
		}

		public DateTime PeriodTo
		{
			get { return this._periodTo; }
			set 
			{ 
				this._periodTo = value;
				if (this._selectedPeriod)
					this._dateTo = this._periodTo;
			}
		}

		public DateTime DateFrom
		{
			get { return this._dateFrom; }
		}

		public DateTime DateTo
		{
			get { return this._dateTo; }
		}

		public int SubjectId
		{
			get { return this._subjectId; }
			set { this._subjectId = value; }
		}

		public int ContactId
		{
			get { return this._contactId; }
			set { this._contactId = value; }
		}
		
		#endregion
	}
}
