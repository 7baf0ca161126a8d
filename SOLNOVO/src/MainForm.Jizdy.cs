using System;
using System.Collections;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml.XPath;

namespace SOLNOVO
{
	/// <summary>
	/// The log book: the panel on the left picks the company, the car, the year and the month that
	/// the Jizdy window shows; the edit menu and its keys act on the trip chosen in it, and the
	/// status bar shows what the window reports.
	/// </summary>
	public partial class MainForm
	{
		private Jizdy _jizdy;
		/// <summary>the kinds (auta.typ) of the listed cars and the listed usual routes</summary>
		private ArrayList _typyAut = new ArrayList();
		private ArrayList _trasy = new ArrayList();
		/// <summary>set while the lists are filled, so that the log book loads once</summary>
		private bool _plneni;

		/// <summary>
		/// The licence limits the number of cars: with more cars in the database the log book is
		/// not shown. The window is shown before the month is loaded, as it builds its editors
		/// when it loads.
		/// </summary>
		private void menuZobrazitKJ_Click(object sender, System.EventArgs e)
		{
			if (_jizdy != null)
			{
				_jizdy.Activate();
				return;
			}
			int auta = Convert.ToInt32(Execution.Sql.ExecToValue("auta_pocet"));
			if (auta > _limity.Auta)
			{
				MessageBox.Show("Licence platí pro aut: " + _limity.Auta + ", v databázi je aut: " + auta + ".\nKniha jízd se nezobrazí.", "Kniha jízd");
				return;
			}
			_jizdy = new Jizdy();
			_jizdy.MdiParent = this;
			_jizdy.WindowState = FormWindowState.Maximized;
			_jizdy.JizdyMessages += new Jizdy.JizdyMessagesEventHandler(jizdy_JizdyMessages);
			_jizdy.Closed += new System.EventHandler(jizdy_Closed);
			panelKnihaJizd.Visible = true;
			_jizdy.Show();

			_plneni = true;
			cymeTix.VybratRok(DateTime.Now.Year);
			cymeTix.VybratMesic(DateTime.Now.Month);
			NaplnFirmy();
			_plneni = false;
			ZmenitKnihu();
		}

		private void jizdy_Closed(object sender, System.EventArgs e)
		{
			_jizdy = null;
			panelKnihaJizd.Visible = false;
			statusUpozorneni.Text = statusMesic.Text = statusRok.Text = statusCelkem.Text = "";
		}

		private void NaplnFirmy()
		{
			bool plneni = _plneni;
			_plneni = true;
			cmbFirma.Items.Clear();
			XPathNodeIterator firmy = Execution.Sql.ExecToXPathIterator("firmy", "/*", new object[] {});
			while (firmy.MoveNext())
			{
				cmbFirma.Items.Add(new ListItem(firmy.Current.GetAttribute("nazev", ""), firmy.Current.GetAttribute("id", "")));
			}
			cmbFirma.DisplayMember = "Name";
			if (cmbFirma.Items.Count > 0)
			{
				cmbFirma.SelectedIndex = 0;
			}
			NaplnAuta();
			_plneni = plneni;
			ZmenitKnihu();
		}

		private void NaplnAuta()
		{
			bool plneni = _plneni;
			_plneni = true;
			lbAuta.Items.Clear();
			_typyAut.Clear();
			if (cmbFirma.SelectedItem != null)
			{
				XPathNodeIterator auta = Execution.Sql.ExecToXPathIterator("kj_auta", "/*", ((ListItem)cmbFirma.SelectedItem).Value);
				while (auta.MoveNext())
				{
					lbAuta.Items.Add(new ListItem(auta.Current.GetAttribute("nazev", ""), auta.Current.GetAttribute("id", "")));
					_typyAut.Add(Convert.ToInt32(auta.Current.GetAttribute("typ", "")));
				}
			}
			lbAuta.DisplayMember = "Name";
			if (lbAuta.Items.Count > 0)
			{
				lbAuta.SelectedIndex = 0;
			}
			NaplnTrasy();
			_plneni = plneni;
		}

		/// <summary>
		/// The usual routes of the company and car, each kept as the buffer that the log book
		/// copies into a trip.
		/// </summary>
		private void NaplnTrasy()
		{
			lbTrasy.Items.Clear();
			_trasy.Clear();
			if (lbAuta.SelectedItem == null)
			{
				return;
			}
			XPathNodeIterator trasy = Execution.Sql.ExecToXPathIterator("trasy", "/*",
				((ListItem)cmbFirma.SelectedItem).Value, ((ListItem)lbAuta.SelectedItem).Value);
			while (trasy.MoveNext())
			{
				TrasaBuffer trasa = new TrasaBuffer();
				trasa.Company = Convert.ToInt32(((ListItem)cmbFirma.SelectedItem).Value);
				trasa.Car = Convert.ToInt32(((ListItem)lbAuta.SelectedItem).Value);
				trasa.Trasa = trasy.Current.GetAttribute("trasa", "");
				trasa.Delka = Hodnota(trasy.Current.GetAttribute("delka", ""), false);
				trasa.Ucel = Convert.ToInt32(Hodnota(trasy.Current.GetAttribute("ucel", ""), false));
				trasa.Ridic = Convert.ToInt32(Hodnota(trasy.Current.GetAttribute("ridic", ""), false));
				trasa.Odjezd = Hodnota(trasy.Current.GetAttribute("odjezd", ""), true);
				trasa.Prijezd = Hodnota(trasy.Current.GetAttribute("prijezd", ""), true);
				trasa.Full = true;
				_trasy.Add(trasa);
				lbTrasy.Items.Add(new ListItem(trasa.Trasa + (trasa.Delka == null ? "" : " (" + trasa.Delka + " km)"), trasy.Current.GetAttribute("id", "")));
			}
			lbTrasy.DisplayMember = "Name";
		}

		/// <summary>An attribute as a time or a number; an empty one is null.</summary>
		private static object Hodnota(string text, bool cas)
		{
			if (text.Length == 0)
			{
				return null;
			}
			return cas ? (object)DateTime.Parse(text) : Convert.ToInt32(text);
		}

		private void cmbFirma_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_plneni) return;
			NaplnAuta();
			ZmenitKnihu();
		}

		private void lbAuta_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_plneni) return;
			NaplnTrasy();
			ZmenitKnihu();
		}

		private void cymeTix_Zmena(object sender, System.EventArgs e)
		{
			ZmenitKnihu();
		}

		/// <summary>
		/// The log book's kind is the car's kind less one: 0 a private car, 1 a private car without
		/// the basic rate, 2 a company car.
		/// </summary>
		private void ZmenitKnihu()
		{
			if (_plneni || _jizdy == null || lbAuta.SelectedItem == null || CompanyChanged == null)
			{
				return;
			}
			ListItem firma = (ListItem)cmbFirma.SelectedItem;
			ListItem auto = (ListItem)lbAuta.SelectedItem;
			CompanyChanged(this, new CompanyChangedEventArgs(Convert.ToInt32(firma.Value), Convert.ToInt32(auto.Value),
				firma.Name, auto.Name, cymeTix.VybranyMesic, cymeTix.VybranyRok, (int)_typyAut[lbAuta.SelectedIndex] - 1));
		}

		/// <summary>
		/// Whether the menu item clicked is the one given: while a window inside it is maximized, the
		/// main window shows a merged copy of its menu, whose items raise the clicks.
		/// </summary>
		private static bool Polozka(object sender, MenuItem polozka)
		{
			return sender == polozka || (sender is MenuItem && ((MenuItem)sender).Text == polozka.Text);
		}

		private void menuAkce_Click(object sender, System.EventArgs e)
		{
			ActionEventArgs akce;
			if (Polozka(sender, menuVyjmout)) akce = new ActionEventArgs(ActionType.Cut);
			else if (Polozka(sender, menuKopirovat)) akce = new ActionEventArgs(ActionType.Copy);
			else if (Polozka(sender, menuVlozit)) akce = new ActionEventArgs(ActionType.Paste);
			else if (Polozka(sender, menuPridatRadek)) akce = new ActionEventArgs(ActionType.AddRow);
			else if (Polozka(sender, menuSmazatRadek)) akce = new ActionEventArgs(ActionType.DeleteRow);
			else if (Polozka(sender, menuJizdaZpet)) akce = new ActionEventArgs(ActionType.AddBack);
			else if (Polozka(sender, menuObratitTrasu)) akce = new ActionEventArgs(ActionType.Rewerse);
			else
			{
				if (lbTrasy.SelectedIndex == -1) return;
				akce = new ActionEventArgs(ActionType.Trasa);
				akce.Trasa = (TrasaBuffer)_trasy[lbTrasy.SelectedIndex];
			}
			if (ActionRaised != null) ActionRaised(this, akce);
		}

		/// <summary>
		/// The log book of the car and the month chosen on the left, printed or previewed by month
		/// (frmTiskKnihaJizd), or blank pages for it (frmTiskPrazdnaKnihaJizd); both forms take the
		/// car, its name and plate (read from KnihaJizd_Set), the company and the month through the
		/// same properties.
		/// </summary>
		private void menuTiskKJ_Click(object sender, System.EventArgs e)
		{
			if (lbAuta.SelectedItem == null)
			{
				MessageBox.Show("Vyberte auto v knize jízd.", "Tisk knihy jízd");
				return;
			}
			int auto = Convert.ToInt32(((ListItem)lbAuta.SelectedItem).Value);
			DateTime od = new DateTime(cymeTix.VybranyRok, cymeTix.VybranyMesic, 1);
			SqlDataReader hlavicka = Execution.Sql.ExecToRow("KnihaJizd_Set", auto, 0, od, od.AddMonths(1).AddDays(-1));
			hlavicka.Read();
			Hashtable vlastnosti = new Hashtable();
			vlastnosti["Vozidlo"] = Convert.ToString(hlavicka["znacka"]);
			vlastnosti["SPZ"] = Convert.ToString(hlavicka["spz"]);
			hlavicka.Close();
			vlastnosti["Firma"] = ((ListItem)cmbFirma.SelectedItem).Name;
			vlastnosti["MesicNazev"] = new System.Globalization.CultureInfo("cs-CZ").DateTimeFormat.GetMonthName(od.Month);
			vlastnosti["Mesic"] = od.Month;
			vlastnosti["Rok"] = od.Year;
			vlastnosti["IDAuto"] = auto;
			vlastnosti["IDRidic"] = 0;
			using (Form tisk = Polozka(sender, menuTiskKJ) ? (Form)new Tisk.frmTiskKnihaJizd() : new Tisk.frmTiskPrazdnaKnihaJizd())
			{
				foreach (DictionaryEntry vlastnost in vlastnosti)
					tisk.GetType().GetProperty((string)vlastnost.Key).SetValue(tisk, vlastnost.Value, null);
				tisk.ShowDialog(this);
			}
		}

		/// <summary>
		/// The road-tax returns (Dan) of the company and year of the open log book's panel (else of
		/// last year, whose return is due), or the sample pages of the return (frmSilnicniDan).
		/// </summary>
		private void menuSilnicniDan_Click(object sender, System.EventArgs e)
		{
			using (Form dan = Polozka(sender, menuVzorDane) ? (Form)new Tisk.frmSilnicniDan()
				: new Dan(_jizdy == null || cmbFirma.SelectedItem == null ? 0 : Convert.ToInt32(((ListItem)cmbFirma.SelectedItem).Value),
					_jizdy == null ? DateTime.Now.Year - 1 : cymeTix.VybranyRok))
			{
				dan.ShowDialog(this);
			}
		}

		/// <summary>
		/// The report wizard: ReportMain picks the report, ReportSet its settings and shows it, each
		/// by the step the other leaves; a window closed without its buttons ends the wizard. Going
		/// on with no report picked leaves no report (Detail refuses the index) and goes back.
		/// </summary>
		private void menuSestavyKJ_Click(object sender, System.EventArgs e)
		{
			ReportSetUp report = new ReportSetUp();
			while (report.Step != WizardStep.End)
			{
				WizardStep krok = report.Step;
				if (krok == WizardStep.Step1)
				{
					using (ReportMain main = new ReportMain()) report = main.ShowForm(report);
				}
				else
				{
					try { ReportDetail detail = report.Detail; }
					catch (ArgumentOutOfRangeException)
					{
						MessageBox.Show("Vyberte sestavu.", "Sestavy knihy jízd");
						report.Step = WizardStep.Step1;
						continue;
					}
					using (ReportSet set = new ReportSet()) report = set.ShowForm(report);
				}
				if (report.Step == krok) break;
			}
		}

		/// <summary>
		/// The km driven by each car in the months of the year of the open log book's panel, else
		/// of this year (Reporty).
		/// </summary>
		private void menuReporty_Click(object sender, System.EventArgs e)
		{
			Reporty reporty = new Reporty(_jizdy == null ? DateTime.Now.Year : cymeTix.VybranyRok);
			reporty.MdiParent = this;
			reporty.Show();
		}

		/// <summary>
		/// A new usual route refills the list; otherwise the odometer warning or the closing date,
		/// and the month's and the year's totals go to the status bar.
		/// </summary>
		private void jizdy_JizdyMessages(object sender, MessageEventArgs e)
		{
			if (e.EventType == MessageType.RefillTrasy)
			{
				NaplnTrasy();
				return;
			}
			statusUpozorneni.Text = e.Uzaverka;
			if (e.Type == IconType.Problem)
			{
				statusUpozorneni.Text = "Tachometr k " + Convert.ToDateTime(e.Warning.TachoDate).ToShortDateString()
					+ " ukazuje o " + e.Warning.TachoRozdil + " km víc než kniha jízd";
			}
			statusMesic.Text = e.Text1;
			statusRok.Text = e.Text2;
			statusCelkem.Text = e.Text3;
		}
	}
}
