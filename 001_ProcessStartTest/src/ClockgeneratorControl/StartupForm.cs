using System;
using System.Windows.Forms;
using ClockgeneratorControl;
using ProcessStartTest;

namespace ClockgeneratorControl
{
	public delegate void ChangedEventHandler(object sender, EventArgs e);
}
