using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using SOLNOVO;
using Xunit;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// The update check UpdateApp: it reads the version file of the update server through the proxy
	/// kept on its Proxy tab. solnovo.sh starts the update stand-in as that proxy on 127.0.0.1:8080,
	/// serving the files of the folder "updates" beside the tests.
	/// </summary>
	public class UpdateTests : IDisposable
	{
		private const int Port = 8080;
		private static readonly string[] Values = { "ProxyAddress", "ProxyPort", "ProxyUserName", "ProxyUserPass", "ProxyDomain", "ProxyUsed" };
		private static readonly string Updates = Path.Combine(Application.StartupPath, "updates");

		public UpdateTests()
		{
			Dispose();
		}

		public void Dispose()
		{
			using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Selnenia\Firemni doprava", true))
			{
				if (key != null)
					foreach (string name in Values)
						key.DeleteValue(name, false);
			}
			if (Directory.Exists(Updates))
				File.Delete(Path.Combine(Updates, "dostakt.fdu"));
		}

		[Fact]
		public void ThroughTheSavedProxyTheCheckReportsTheCurrentVersionThenANewerOneWithItsLinkAndText()
		{
			Dialogs dialogs = Open(form =>
			{
				Proxy(form);
				FirmyTests.Find<CheckBox>(form, "chProxy").Checked = true;
				FirmyTests.Find<TextBox>(form, "txtAdresaProxy").Text = "127.0.0.1";
				FirmyTests.Find<NumericUpDown>(form, "txtPort").Value = Port;
				FirmyTests.Click(form, "ulozitNastaveniProxy");
				FirmyTests.Click(form, "cmdZavrit");
			});
			Assert.Equal(new[] { "Nastavení proxy serveru pro aplikaci Firemní doprava bylo uloženo." }, dialogs.Messages.ToArray());

			dialogs = Open(form =>
			{
				TextBox text = FirmyTests.Find<TextBox>(form, "txtHTML");
				LinkLabel link = FirmyTests.Find<LinkLabel>(form, "linkAktualizace");
				StatusBar status = FirmyTests.Find<StatusBar>(form, "stBar");

				Version("#VER " + MainForm._appVersion, "#LNK http://www.updates.example/stare", "#NFO Nemá se ukázat.");
				FirmyTests.Click(form, "cmdDostupnostAktualizaci");
				Assert.Equal("\r\nAktuální verze aplikace Firemní doprava je ve verzi " + MainForm._appVersion + ".\r\n\r\nPoužíváte aktuální verzi.", text.Text);
				Assert.Equal("Kontrola verzí úspěšně dokončena....", status.Panels[0].Text);
				Assert.False(link.Enabled);

				Version("#VER 2.1.0", "#LNK http://www.updates.example/stahnout", "#NFO Je k dispozici verze 2.1.0.", "#NFO Přináší řádky kniha jízd pro rok 2026.");
				FirmyTests.Click(form, "cmdDostupnostAktualizaci");
				Assert.Equal("Je k dispozici verze 2.1.0.\r\nPřináší řádky kniha jízd pro rok 2026.\r\n", text.Text);
				Assert.Equal("Kontrola aktualizaci byla dokončena.", status.Panels[0].Text);
				Assert.True(link.Enabled);
				Assert.Equal("http://www.updates.example/stahnout", link.Links[0].LinkData);
				// checked again in the same dialog
				FirmyTests.Click(form, "cmdDostupnostAktualizaci");
				Assert.True(link.Enabled);
				Assert.Single(link.Links);
				// the link clicked: its address goes to the desktop's opener
				Assert.Equal("http://www.updates.example/stahnout", Opener(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) })));
				FirmyTests.Click(form, "cmdZavrit");
			});
			Assert.Empty(dialogs.Messages);
		}

		[Fact]
		public void WithoutTheProxyTheServerCannotBeReached()
		{
			Version("#VER " + MainForm._appVersion);
			Dialogs dialogs = Open(form =>
			{
				Assert.False(FirmyTests.Find<CheckBox>(form, "chProxy").Checked);
				FirmyTests.Click(form, "cmdDostupnostAktualizaci");
				Assert.Equal("", FirmyTests.Find<TextBox>(form, "txtHTML").Text);
				Assert.Equal("Připojení k serveru se z důvodu chyby nezdařilo....", FirmyTests.Find<StatusBar>(form, "stBar").Panels[0].Text);
				FirmyTests.Click(form, "cmdZavrit");
			});
			Assert.Equal(new[] { "Došlo k chybě při pokusu kontaktovat aktualizační server." }, dialogs.Messages.ToArray());
		}

		[Fact]
		public void TheProxySettingsAreSavedAndReadBack()
		{
			Open(form =>
			{
				Proxy(form);
				Assert.False(FirmyTests.Find<Panel>(form, "panelProxy").Enabled);
				FirmyTests.Find<CheckBox>(form, "chProxy").Checked = true;
				FirmyTests.Find<TextBox>(form, "txtAdresaProxy").Text = "proxy.firma.cz";
				FirmyTests.Find<NumericUpDown>(form, "txtPort").Value = 3128;
				FirmyTests.Find<TextBox>(form, "txtUzivatelskeJmeno").Text = "novak";
				FirmyTests.Find<TextBox>(form, "txtUzivatelskeHeslo").Text = "Heslo+1";
				FirmyTests.Find<TextBox>(form, "txtDomena").Text = "FIRMA";
				FirmyTests.Click(form, "ulozitNastaveniProxy");
				FirmyTests.Click(form, "cmdZavrit");
			});
			Open(form =>
			{
				Assert.True(FirmyTests.Find<CheckBox>(form, "chProxy").Checked);
				Assert.True(FirmyTests.Find<Panel>(form, "panelProxy").Enabled);
				Assert.Equal("proxy.firma.cz", FirmyTests.Find<TextBox>(form, "txtAdresaProxy").Text);
				Assert.Equal(3128m, FirmyTests.Find<NumericUpDown>(form, "txtPort").Value);
				Assert.Equal("novak", FirmyTests.Find<TextBox>(form, "txtUzivatelskeJmeno").Text);
				Assert.Equal("Heslo+1", FirmyTests.Find<TextBox>(form, "txtUzivatelskeHeslo").Text);
				Assert.Equal("FIRMA", FirmyTests.Find<TextBox>(form, "txtDomena").Text);
				FirmyTests.Click(form, "cmdZavrit");
			});
		}

		/// <summary>
		/// Turns to the Proxy tab, whose save button only a shown tab lets be clicked.
		/// </summary>
		private static void Proxy(Form form)
		{
			TabControl tabs = FirmyTests.Find<TabControl>(form, "tabControl1");
			tabs.SelectedTab = FirmyTests.Find<TabPage>(form, "tabNastaveniProxyServeru");
			Application.DoEvents();
		}

		/// <summary>
		/// Runs the click with an xdg-open first on the PATH that writes down what it is given;
		/// returns that.
		/// </summary>
		private static string Opener(Action click)
		{
			string bin = Path.Combine(Path.GetTempPath(), "solnovo-opener"), adresa = Path.Combine(bin, "adresa"), path = Environment.GetEnvironmentVariable("PATH");
			Directory.CreateDirectory(bin);
			File.Delete(adresa);
			File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + adresa + ".tmp && mv " + adresa + ".tmp " + adresa + "\n");
			Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
			Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
			try
			{
				click();
				for (int i = 0; i < 100 && !File.Exists(adresa); i++)
					System.Threading.Thread.Sleep(100);
				return File.ReadAllText(adresa).Trim();
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
			}
		}

		/// <summary>
		/// Puts the version file on the update server: the lines in code page 1250, ended by ##END.
		/// </summary>
		private static void Version(params string[] lines)
		{
			File.WriteAllText(Path.Combine(Updates, "dostakt.fdu"), string.Join("\r\n", lines) + "\r\n##END\r\n", Encoding.GetEncoding(1250));
		}

		/// <summary>
		/// Opens Nápověda → Aktualizace in the main window, with the steps run in the update check
		/// and its message boxes answered.
		/// </summary>
		private static Dialogs Open(Action<Form> steps)
		{
			return FirmyTests.Nabidka(4, 0, new Dialogs(typeof(SOLNOVO.UpdateApp.UpdateApp), steps), new DialogResult[0]);
		}
	}
}
