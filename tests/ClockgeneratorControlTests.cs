/*
 * Checks the clock generator control by setting its mode selector and value slider by name, then
 * comparing getString and its text box with the expected coding.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
	public class ClockgeneratorControlTests
	{
		/// <summary>
		/// The 32 bits of a value, bit 0 first, as the program sends its inputs.
		/// </summary>
		internal static string Bits(int value)
		{
			// Convert gives the most significant bit first, so after padding to 32 digits the
			// array is reversed. For example, 5 becomes "101" followed by 29 zeros.
			char[] bits = Convert.ToString(value, 2).PadLeft(32, '0').ToCharArray();
			Array.Reverse(bits);
			return new string(bits);
		}

		[Theory]
		[InlineData("Binär", 16, 0x10)]
		[InlineData("BCD", 16, 0x16)]
		[InlineData("BCD", 9999, 0x9999)]
		[InlineData("Gray", 5, 7)]
		public void EachModeCodesTheTrackBarValue(string mode, int value, int coded)
		{
			using (ClockgeneratorControl.ClockgeneratorControl clock = new ClockgeneratorControl.ClockgeneratorControl())
			{
				StartupFormTests.Find<DomainUpDown>(clock, "SelectStatus").SelectedItem = mode;
				StartupFormTests.Find<TrackBar>(clock, "ValueTrackBar").Value = value;
				// ValueChanged is called explicitly so that getString and the text box hold the
				// new mode and value before the asserts.
				clock.ValueChanged();

				Assert.Equal(Bits(coded), clock.getString());
				Assert.Contains(coded.ToString("X4") + "h", StartupFormTests.Find<RichTextBox>(clock, "TextBox").Text);
			}
		}

		[Fact]
		public void OffSendsNoClockBits()
		{
			using (ClockgeneratorControl.ClockgeneratorControl clock = new ClockgeneratorControl.ClockgeneratorControl())
			{
				DomainUpDown mode = StartupFormTests.Find<DomainUpDown>(clock, "SelectStatus");
				mode.SelectedItem = "Binär";
				StartupFormTests.Find<TrackBar>(clock, "ValueTrackBar").Value = 3;
				mode.SelectedItem = "Off";

				// Off yields an empty string, even though a value was set while the mode was
				// Binär.
				Assert.Equal("", clock.getString());
			}
		}
	}
}
