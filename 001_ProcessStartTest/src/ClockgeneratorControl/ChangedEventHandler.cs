/*
 * Declares the delegate type that the clock generator uses for change notifications.
 */
using System;

namespace ClockgeneratorControl
{
	public delegate void ChangedEventHandler(object sender, EventArgs e);
}
