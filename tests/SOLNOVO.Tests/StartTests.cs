using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using SOLNOVO;
using Xunit;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// The start of the program: MainForm sets up the licence limits, frmInicializace checks the
	/// map files and the version, and the menus follow the limits.
	/// </summary>
	public class StartTests
	{
		public StartTests()
		{
			File.Delete(Execution.Path + "host.settings.xmlc");
		}

		[Fact]
		public void StartRunsTheSplashChecksAndOpensTheMainWindowInTrial()
		{
			Start(form =>
			{
				Assert.True(MainForm._limity.Demo);
				Assert.True(MainForm._limity.JizdyEnabled);
				Assert.Equal(1, MainForm._limity.Auta);
				Assert.False(MainForm._limity.PrikazyEnabled);
				Assert.True(MainForm._limity.MapaCR);
				Assert.True(MainForm._limity.MapMissing);
				Assert.True(form.Menu.MenuItems[1].Enabled);
				Assert.False(form.Menu.MenuItems[2].Enabled);
				Assert.False(form.Menu.MenuItems[3].Enabled);
			});

			// CheckVersion saved what it read from settings.xmlc into host.settings.xmlc
			XmlDocument host = Execution.Xml.Document("host.settings.xml");
			Assert.Equal(Environment.MachineName, host.SelectSingleNode("/setting/host").InnerText);
			Assert.Equal("1", host.SelectSingleNode("/setting/sent").InnerText);
			Assert.Equal(DateTime.Now.ToShortDateString(), host.SelectSingleNode("/setting/datefirst").InnerText);
		}

		[Fact]
		public void ALaterStartReadsTheHostSettingsAndNotesAnotherComputer()
		{
			Start(form => { });
			XmlDocument host = Execution.Xml.Document("host.settings.xml");
			host.SelectSingleNode("/setting/datefirst").InnerText = "1.1.2020";
			host.SelectSingleNode("/setting/host").InnerText = "JINY-POCITAC";
			Execution.Xml.DocumentSave(host, "host.settings.xml");

			Start(form => { });

			host = Execution.Xml.Document("host.settings.xml");
			Assert.Equal("1.1.2020", host.SelectSingleNode("/setting/datefirst").InnerText);
			Assert.Equal(Environment.MachineName, host.SelectSingleNode("/setting/host").InnerText);
		}

		[Fact]
		public void MapFilesBesideTheProgramLetTheMapMenuOpen()
		{
			string mapy = Path.Combine(Application.StartupPath, "mapy");
			Directory.CreateDirectory(mapy);
			try
			{
				foreach (string name in new string[] { "Cesko-autoatlas.maplib", "maps.bpl", "objects.bpl" })
					File.WriteAllText(Path.Combine(mapy, name), "");

				Start(form =>
				{
					Assert.False(MainForm._limity.MapMissing);
					Assert.True(form.Menu.MenuItems[3].Enabled);
				});
			}
			finally
			{
				Directory.Delete(mapy, true);
			}
		}

		[Fact]
		public void ALicenceNumberThatWasNeverVerifiedStartsAsTrial()
		{
			RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Selnenia\Firemni doprava");
			try
			{
				key.SetValue("User", "Jan Novák");
				key.SetValue("Organization", "Doprava s.r.o.");
				key.SetValue("Number", "AB012345");

				Start(form =>
				{
					Assert.Equal("TRIAL", MainForm._limity.Number);
					Assert.True(MainForm._limity.Demo);
					Assert.False(form.Menu.MenuItems[2].Enabled);
				});
			}
			finally
			{
				foreach (string name in new string[] { "User", "Organization", "Number" })
					key.DeleteValue(name);
			}
		}

		/// <summary>
		/// Shows the main window as Main does; its Load runs the start before the check.
		/// </summary>
		private static void Start(Action<MainForm> check)
		{
			Ui.Run(() =>
			{
				using (MainForm form = new MainForm())
				{
					form.Show();
					Application.DoEvents();
					check(form);
					form.Close();
				}
			});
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
