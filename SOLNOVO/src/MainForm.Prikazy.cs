using System;
using System.Windows.Forms;
using System.Xml.XPath;

namespace SOLNOVO
{
	/// <summary>
	/// Travel orders, open only when the licence allows them (the menu stays closed in TRIAL): the
	/// contacts panel on the left (Pracovnici) picks a contact and a year, and the list above the
	/// work area shows that contact's orders in that year, opened, settled or created from the
	/// menu.
	/// </summary>
	public partial class MainForm
	{
		private Pracovnici _pracovnici;
		private KontaktInfo _kontakt;

		/// <summary>
		/// The panel is shown before its companies are loaded, as its Load creates what the tree
		/// needs.
		/// </summary>
		private void menuZobrazitCP_Click(object sender, System.EventArgs e)
		{
			if (_pracovnici != null)
			{
				return;
			}
			_pracovnici = new Pracovnici();
			_pracovnici.TopLevel = false;
			_pracovnici.FormBorderStyle = FormBorderStyle.None;
			_pracovnici.Dock = DockStyle.Fill;
			_pracovnici.ContactChanged += new Pracovnici.ContactChangedEventHandler(pracovnici_ContactChanged);
			panelPrikazy.Controls.Add(_pracovnici);
			panelPrikazy.Visible = true;
			lvPrikazy.Visible = true;
			_pracovnici.Show();
			_pracovnici.LoadCompanies(null);
		}

		private void pracovnici_ContactChanged(object sender, ContactChangedEventArgs e)
		{
			_kontakt = e.Info;
			NaplnPrikazy(0);
		}

		/// <summary>The contact's orders in the year, the one given selected.</summary>
		private void NaplnPrikazy(int vybrany)
		{
			lvPrikazy.Items.Clear();
			if (_kontakt == null)
			{
				return;
			}
			XPathNodeIterator prikazy = Execution.Sql.ExecToXPathIterator("cp_prikazy", "/*", _kontakt.KontaktID, _kontakt.Year);
			while (prikazy.MoveNext())
			{
				ListViewItem item = new ListViewItem(new string[] {
					prikazy.Current.GetAttribute("id", ""),
					prikazy.Current.GetAttribute("datum", ""),
					prikazy.Current.GetAttribute("cesta", ""),
					prikazy.Current.GetAttribute("ucel", ""),
					prikazy.Current.GetAttribute("stav", "").Equals("2") ? "vyúčtován" : "před cestou" });
				item.Tag = prikazy.Current.GetAttribute("typ", "");
				lvPrikazy.Items.Add(item);
				item.Selected = item.Text.Equals(vybrany.ToString());
			}
		}

		/// <summary>
		/// The order's row is created for the contact and year first; the form then edits it. A
		/// foreign order (licensed apart) may choose the countries of its places.
		/// </summary>
		private void menuNovyPrikaz_Click(object sender, System.EventArgs e)
		{
			if (_kontakt == null)
			{
				return;
			}
			int prikaz = Convert.ToInt32(Execution.Sql.ExecToValue("cp_novy", _kontakt.KontaktID, _kontakt.FirmaID, _kontakt.Year));
			using (SOLNOVO.CP.Prikaz formular = new SOLNOVO.CP.Prikaz(prikaz, true, _kontakt.FirmaID, Polozka(sender, menuNovyZahranicni), false))
			{
				formular.ShowForm();
			}
			NaplnPrikazy(prikaz);
		}

		/// <summary>Opens the selected order; "Vyúčtovat příkaz" opens it to be settled.</summary>
		private void menuOtevritPrikaz_Click(object sender, System.EventArgs e)
		{
			if (_kontakt == null || lvPrikazy.SelectedItems.Count == 0)
			{
				return;
			}
			ListViewItem item = lvPrikazy.SelectedItems[0];
			int prikaz = Convert.ToInt32(item.Text);
			using (SOLNOVO.CP.Prikaz formular = new SOLNOVO.CP.Prikaz(prikaz, false, _kontakt.FirmaID, item.Tag.Equals("0"), Polozka(sender, menuVyuctovatPrikaz)))
			{
				formular.ShowForm();
			}
			NaplnPrikazy(prikaz);
		}

		/// <summary>
		/// Prints travel orders (PrintCP): the selected one, the contact's orders of the selected
		/// one's months (of this month without one) or a blank form.
		/// </summary>
		private void menuTiskPrikazu_Click(object sender, System.EventArgs e)
		{
			bool prazdny = Polozka(sender, menuTiskPrazdnehoPrikazu);
			if (!prazdny && (_kontakt == null || (lvPrikazy.SelectedItems.Count == 0 && Polozka(sender, menuTiskPrikazu))))
			{
				return;
			}
			int prikaz = 0, typ = 1, stav = 1;
			if (!prazdny && lvPrikazy.SelectedItems.Count > 0)
			{
				ListViewItem item = lvPrikazy.SelectedItems[0];
				prikaz = Convert.ToInt32(item.Text);
				typ = Convert.ToInt32(item.Tag);
				stav = item.SubItems[4].Text.Equals("vyúčtován") ? 2 : 1;
			}
			SOLNOVO.CP.PrintType druh = prazdny ? SOLNOVO.CP.PrintType.Empty : Polozka(sender, menuTiskPrikazu) ? SOLNOVO.CP.PrintType.Item : SOLNOVO.CP.PrintType.List;
			using (SOLNOVO.CP.PrintCP tisk = new SOLNOVO.CP.PrintCP(prikaz, typ, stav, typ, druh, _kontakt == null ? 0 : _kontakt.KontaktID))
			{
				tisk.ShowDialog(this);
			}
		}

		private void menuStravne_Click(object sender, System.EventArgs e)
		{
			using (SOLNOVO.CP.Stravne stravne = new SOLNOVO.CP.Stravne(true))
			{
				stravne.ShowDialog(this);
			}
		}

		private void menuZeme_Click(object sender, System.EventArgs e)
		{
			using (SOLNOVO.CP.Zeme zeme = new SOLNOVO.CP.Zeme())
			{
				zeme.ShowDialog(this);
			}
		}
	}
}
