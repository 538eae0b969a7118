/*
 * Example: the clock generator drives the bit progress bar. On each Changed, the clock's bits are
 * put into an input-style string (bit 0 first) and shown as an output-style one (bit 31 first).
 */
using System;
using System.Windows.Forms;

namespace BitProgressBar
{
	static class Example
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Form form = new Form();
			form.Text = "BitProgressBar example";
			form.ClientSize = new System.Drawing.Size(600, 190);
			ClockgeneratorControl.ClockgeneratorControl clock = new ClockgeneratorControl.ClockgeneratorControl();
			clock.Dock = DockStyle.Top;
			BitProgressBar bar = new BitProgressBar();
			bar.Dock = DockStyle.Top;
			clock.Changed += delegate
			{
				char[] bits = clock.insertString(new string('0', 32)).ToCharArray();
				Array.Reverse(bits);
				bar.SetValue(new string(bits));
			};
			form.Controls.Add(bar);
			form.Controls.Add(clock);
			Application.Run(form);
		}
	}
}
