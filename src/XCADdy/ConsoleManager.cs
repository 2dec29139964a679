using System;
using System.Runtime.InteropServices;

namespace XCADdy
{
	public static class ConsoleManager
	{
		[DllImport("kernel32.dll")]
		private static extern bool AllocConsole();

		// off Windows the host runs in a terminal
		public static void Show()
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
				AllocConsole();
			Console.WriteLine("CADdy debug console");
		}
	}
}
