using System;
using System.Windows.Forms;
using ClockgeneratorControl;

namespace ClockgeneratorControl
{
	public delegate void ChangedEventHandler(object sender, EventArgs e);
}
