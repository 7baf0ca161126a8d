using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using SOLNOVO;
using Xunit;

namespace SOLNOVO.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartRunsTheSplashChecksAndOpensTheMainWindowInTrial()
		{
			File.Delete(Execution.Path + "host.settings.xmlc");
			Ui.Run(() =>
			{
				using (MainForm form = new MainForm())
				{
					form.Show();
					Application.DoEvents();

					Assert.True(MainForm._limity.Demo);
					Assert.True(MainForm._limity.JizdyEnabled);
					Assert.Equal(1, MainForm._limity.Auta);
					Assert.False(MainForm._limity.PrikazyEnabled);
					Assert.True(MainForm._limity.MapaCR);
					Assert.True(MainForm._limity.MapMissing);
					Assert.True(form.Menu.MenuItems[1].Enabled);
					Assert.False(form.Menu.MenuItems[2].Enabled);
					Assert.False(form.Menu.MenuItems[3].Enabled);
					form.Close();
				}
			});

			// CheckVersion saved what it read from settings.xmlc into host.settings.xmlc
			XmlDocument host = Execution.Xml.Document("host.settings.xml");
			Assert.Equal(Environment.MachineName, host.SelectSingleNode("/setting/host").InnerText);
			Assert.Equal("1", host.SelectSingleNode("/setting/sent").InnerText);
			Assert.Equal(DateTime.Now.ToShortDateString(), host.SelectSingleNode("/setting/datefirst").InnerText);
		}
	}

	/// <summary>
	/// Runs a piece of UI work on its own single-threaded apartment thread, as the program's Main
	/// does, and hands any failure back to the test.
	/// </summary>
	internal static class Ui
	{
		public static void Run(Action work)
		{
			Exception failure = null;
			Thread thread = new Thread(() =>
			{
				try { work(); }
				catch (Exception exc) { failure = exc; }
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (failure != null) throw new Exception("UI: " + failure.Message, failure);
		}
	}
}
