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
		/// Opens the URL through the desktop (the shell's association for web pages), in the given
		/// window style. Errors of the start are left to the caller.
		/// </summary>
		public void OpenIExploreWithStartInfo(string url, ProcessWindowStyle windowStyle)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo(url);
			startInfo.UseShellExecute = true;
			startInfo.WindowStyle = windowStyle;
			Process.Start(startInfo);
		}
	}
}
