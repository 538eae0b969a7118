/*
 * Tests StartupForm without a simulator, through LED clicks, a clock step and a simulation line
 * fed to its handler. Results are observed through ControlChange and the output LEDs. The assembly
 * attribute runs the tests one at a time, because they share process state such as the working
 * directory and the open forms.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LED_Display;
using ProcessStartTest;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class StartupFormTests
	{
		internal static T Find<T>(Control parent, string name) where T : Control
		{
			// Searches all descendants. Single throws when the name matches no control or several,
			// so a renamed control fails at once.
			return (T)parent.Controls.Find(name, true).Single();
		}

		[Fact]
		public void ClickingAnInputLedSendsTheInputString()
		{
			using (StartupForm form = new StartupForm())
			{
				string sent = null;
				// Only the last string sent is kept.
				form.ControlChange += (sender, e) => sent = e.Value;

				// The rightmost LED is bit 0, the first character of the input string.
				Find<LED_Display_Control>(form, "LED_In").invertLEDAt(new Point(31, 0));

				Assert.Equal("1" + new string('0', 31), sent);
			}
		}

		[Fact]
		public void TheClockGeneratorDrivesTheLowSixteenInputs()
		{
			using (StartupForm form = new StartupForm())
			{
				form.Show();
				LED_Display_Control ledIn = Find<LED_Display_Control>(form, "LED_In");
				ledIn.invertLEDAt(new Point(30, 0)); // bit 1: the clock's bits replace it
				ledIn.invertLEDAt(new Point(15, 0)); // bit 16: stays
				string sent = null;
				form.ControlChange += (sender, e) => sent = e.Value;

				Find<DomainUpDown>(form, "SelectStatus").SelectedIndex = 1; // Binär
				// With the timer off, only the Step click advances the clock, giving exactly one
				// ControlChange to check.
				Find<CheckBox>(form, "CheckBoxTimer").Checked = false;
				Find<Button>(form, "bnStep").PerformClick();

				// After one step the clock's low 16 bits hold 1, so bit 0 is 1 and bit 1 is
				// cleared. Bit 16 keeps its 1.
				Assert.Equal("1" + new string('0', 15) + "1" + new string('0', 15), sent);
			}
		}

		[Fact]
		public void ASimulationLineIsShownOnTheOutputLeds()
		{
			using (StartupForm form = new StartupForm())
			{
				string line = "1" + new string('0', 29) + "11";

				// Calls the handler directly with a null sender. The line lists bit 31 first.
				form.SimulationChanged(null, new SimulationEventArgs(line));

				// LED_Out shows bit 31 first; getLEDString gives bit 0 first.
				Assert.Equal(new string(line.Reverse().ToArray()), Find<LED_Display_Control>(form, "LED_Out").getLEDString());
			}
		}
	}
}
