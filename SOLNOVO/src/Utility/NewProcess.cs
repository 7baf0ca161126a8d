using System;
using System.Diagnostics;

namespace SOLNOVO.Utility
{
	/// <summary>
	/// Starts outside programs for the forms: a web page opens in the desktop's browser.
	/// </summary>
	public class NewProcess
	{
		public NewProcess()
		{
		}

		/// <summary>
		/// Opens the URL through the desktop (the shell's association for web pages, on Unix the
		/// desktop's opener xdg-open, as Mono's shell execution opens no web address), in the given
		/// window style. Errors of the start are left to the caller.
		/// </summary>
		public void OpenIExploreWithStartInfo(string url, ProcessWindowStyle windowStyle)
		{
			bool unix = Environment.OSVersion.Platform == PlatformID.Unix;
			ProcessStartInfo startInfo = unix ? new ProcessStartInfo("xdg-open", url) : new ProcessStartInfo(url);
			startInfo.UseShellExecute = !unix;
			startInfo.WindowStyle = windowStyle;
			Process.Start(startInfo);
		}
	}
}
