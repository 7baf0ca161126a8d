/*
 * Registers with an invented user, organisation, number and activation code, expects the refusal
 * message, then opens a fresh main window. That window must show both modules as demo versions in
 * its status bar, while the number has still been written to the registry under the current user.
 * The finally block removes the three written values so later runs start unregistered.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using SOLNOVO;
using Xunit;
using static SOLNOVO.Tests.FirmyTests;

namespace SOLNOVO.Tests
{
	/// <summary>
	/// Nápověda → Registrace: a code that Limity refuses leaves the program in TRIAL.
	/// </summary>
	public class LicenceTests
	{
		[Fact]
		public void AMadeUpActivationCodeIsRefusedAndTheNextStartStaysTrial()
		{
			Dialogs dialogs = new Dialogs(typeof(Registrace), form =>
			{
				Find<TextBox>(form, "ftxtUzivatel").Text = "Jan Novák";
				Find<TextBox>(form, "ftxtOrganizace").Text = "Doprava s.r.o.";
				Find<TextBox>(form, "ftxtCislo").Text = "AB012345";
				Find<TextBox>(form, "ftxtKod").Text = "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY-1234A";
				Click(form, "fcmdOK");
				Click(form, "fcmdStorno");
			});
			try
			{
				Nabidka(4, 1, dialogs, new DialogResult[0]);
				Assert.Equal(new[] { "Aktivační kód byl odmítnut. Program poběží jako demoverze." }, dialogs.Messages);

				Ui.Run(() =>
				{
					using (MainForm main = new MainForm())
					{
						main.Show();
						Application.DoEvents();
						Assert.Equal("AB012345", Convert.ToString(Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Selnenia\Firemni doprava").GetValue("Number")));
						Assert.Equal("Kniha jízd: demoverze, cestovní příkazy: demoverze", Find<StatusBar>(main, "statusBar").Panels[0].Text);
						main.Close();
					}
				});
			}
			finally
			{
				// CreateSubKey opens the key or creates it, so the cleanup also runs when the test
				// failed before anything was written. DeleteValue with false ignores a value that
				// is absent.
				RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Selnenia\Firemni doprava");
				foreach (string name in new string[] { "User", "Organization", "Number" })
					key.DeleteValue(name, false);
			}
		}
	}
}
