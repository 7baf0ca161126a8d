using System;
using System.Windows.Forms;
using SOLNOVO.Import;

namespace SOLNOVO
{
	/// <summary>
	/// The imports of the Kniha jízd menu: a fuel-card file (CCS) previewed or imported into the
	/// cars' fuel purchases, GPS data imported into the trips of a car of the company chosen in
	/// the log book.
	/// </summary>
	public partial class MainForm
	{
		private void menuImportCCS_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog soubor = new OpenFileDialog();
			soubor.Title = "Vyberte soubor CCS";
			soubor.Filter = "Soubory CCS (*.txt)|*.txt|Všechny soubory (*.*)|*.*";
			if (soubor.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			using (Form import = Polozka(sender, menuNahledCCS) ? (Form)new ImportDat(ImportType.CCS, soubor.FileName) : new ImportWizCCS(ImportType.CCS, soubor.FileName))
			{
				import.ShowDialog(this);
			}
		}

		private void menuImportGPS_Click(object sender, System.EventArgs e)
		{
			if (cmbFirma.SelectedItem == null)
			{
				MessageBox.Show("Vyberte firmu v knize jízd.", "Import GPS dat");
				return;
			}
			using (ImportWizard import = new ImportWizard(Convert.ToInt32(((ListItem)cmbFirma.SelectedItem).Value),
				Polozka(sender, menuImportFleetware) ? ImportGPSDeviceType.FLEETEWARE : ImportGPSDeviceType.UNKNOWN))
			{
				import.ShowDialog(this);
			}
		}
	}
}
