using System;
using System.Windows.Forms;
using LED_Display;
using ProcessStartTest;

namespace LED_Display
{
	public delegate void ChangedEventHandler(object sender, EventArgs e);
}
