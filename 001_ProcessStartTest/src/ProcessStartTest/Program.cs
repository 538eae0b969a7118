/*
 * Starts the program: enables visual styles, then runs StartupForm's message loop.
 */
using System;
using System.Windows.Forms;

namespace ProcessStartTest
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new StartupForm());
		}
	}
}
