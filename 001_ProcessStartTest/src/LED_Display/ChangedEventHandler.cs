/*
 * Declares the same change-notification delegate shape for the LED display namespace.
 */
using System;

namespace LED_Display
{
	public delegate void ChangedEventHandler(object sender, EventArgs e);
}
