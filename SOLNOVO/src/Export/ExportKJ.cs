namespace SOLNOVO.Export
{
	/// <summary>
	/// The export of the log book, opened from the grid's hidden "Tisk / Export" item; the
	/// printing and reports of the log book are elsewhere, so the window holds nothing yet.
	/// </summary>
	public class ExportKJ : System.Windows.Forms.Form
	{
		public ExportKJ()
		{
			this.Text = "Export knihy jízd";
		}
	}
}
