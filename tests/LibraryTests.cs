/*
 * Tests the library copies of the bit progress bar and the clock generator. They are reached
 * through an extern alias so they can sit beside the program's own ClockgeneratorControl type of
 * the same name. Each test drives a control through its named child text boxes, slider and mode
 * selector, then checks its public results.
 */
extern alias Library;

using System.Windows.Forms;
using Xunit;
using LibraryBar = Library::BitProgressBar.BitProgressBar;
using LibraryClock = Library::ClockgeneratorControl.ClockgeneratorControl;

namespace Tests
{
	/// <summary>
	/// The two controls of 002_BitProgressBar, through their own text boxes and public calls.
	/// </summary>
	public class LibraryTests
	{
		/// <summary>
		/// Shortens the shared finder. It throws unless exactly one descendant has the name.
		/// </summary>
		static T Find<T>(Control parent, string name) where T : Control
		{
			return StartupFormTests.Find<T>(parent, name);
		}

		[Fact]
		public void SetValueShowsTheBitsFromLsbToMsb()
		{
			using (LibraryBar bar = new LibraryBar())
			{
				Find<TextBox>(bar, "textMSB").Text = "7";
				Find<TextBox>(bar, "textLSB").Text = "4";
				// Bit 31 first: bits 7..4 are H, 0, 1, 1; the ones around them don't count.
				string line = new string('0', 23) + "1" + "H011" + "1111";

				// MSB 7 and LSB 4 select characters 24 to 27 of this bit-31-first line. H reads as
				// 1 here, so H011 becomes 1011, which is 11.
				bar.SetValue(line);
				Assert.Equal(11, Find<ProgressBar>(bar, "progressBar").Value);

				// With an empty LSB, SetValue leaves the bar at 0.
				Find<TextBox>(bar, "textLSB").Text = "";
				bar.SetValue(line);
				Assert.Equal(0, Find<ProgressBar>(bar, "progressBar").Value);
			}
		}

		[Fact]
		public void MsbAndLsbSetTheBarMaximumUpToTwentyFourBits()
		{
			using (LibraryBar bar = new LibraryBar())
			{
				TextBox msb = Find<TextBox>(bar, "textMSB");
				msb.Text = "7";
				// With LSB at 0, MSB 7 spans 8 bits, so the maximum is 255.
				Assert.Equal(255, Find<ProgressBar>(bar, "progressBar").Maximum);

				msb.Text = "31";
				// MSB 31 would span 32 bits, so it is cut back to 23, which keeps the span at 24
				// bits above LSB 0.
				Assert.Equal("23", msb.Text);
				Assert.Equal((1 << 24) - 1, Find<ProgressBar>(bar, "progressBar").Maximum);

				// Over 24 bits and over 31 at once: both limits hold.
				msb.Text = "40";
				Assert.Equal("23", msb.Text);
				Find<TextBox>(bar, "textLSB").Text = "35";
				Assert.Equal("31", Find<TextBox>(bar, "textLSB").Text);
				// The span counts from the lower to the higher of the two bounds, so 23 to 31
				// gives 9 bits and a maximum of 511.
				Assert.Equal((1 << 9) - 1, Find<ProgressBar>(bar, "progressBar").Maximum);
			}
		}

		[Theory]
		[InlineData("Binär", 16, 0x10, "0.0016d 0010h  0000.0000.0001.0000b      00016")]
		[InlineData("BCD", 16, 0x16, "0.0022d 0016h  0000.0000.0001.0110b      00016")]
		[InlineData("Gray", 5, 7, "0.0007d 0007h  0000.0000.0000.0111b      00005")]
		public void EachModeCodesTheValue(string mode, int value, int coded, string display)
		{
			using (LibraryClock clock = new LibraryClock())
			{
				Find<DomainUpDown>(clock, "SelectStatus").SelectedItem = mode;
				Find<TrackBar>(clock, "ValueTrackBar").Value = value;
				clock.ValueChanged();

				// insertString writes the coded bits into a 32-character template, bit 0 first.
				Assert.Equal(ClockgeneratorControlTests.Bits(coded), clock.insertString(new string('0', 32)));
				// The display shows the coded value as dotted decimal, hex and grouped binary,
				// then the raw slider value. For example, BCD 16 codes as 0x16, which shows as 22
				// in decimal.
				Assert.Equal(display, Find<RichTextBox>(clock, "TextBox").Text);
			}
		}

		[Fact]
		public void InsertPointsGroupsDigitsInFours()
		{
			using (LibraryClock clock = new LibraryClock())
			{
				// Pads with zeros to the given width, then puts a point before each group of four
				// counted from the right. So "12" at width 6 becomes 000012, then 00.0012, and a
				// longer input is only grouped.
				Assert.Equal("00.0012", clock.InsertPoints("12", 6));
				Assert.Equal("1.2345.6789", clock.InsertPoints("123456789", 2));
			}
		}

		[Fact]
		public void InsertStringPutsTheBitsAtTheRangeUnlessOff()
		{
			using (LibraryClock clock = new LibraryClock())
			{
				DomainUpDown mode = Find<DomainUpDown>(clock, "SelectStatus");
				mode.SelectedItem = "Binär";
				Find<TextBox>(clock, "textMSB").Text = "11";
				Find<TextBox>(clock, "textLSB").Text = "4";
				Find<TrackBar>(clock, "ValueTrackBar").Value = 5;
				clock.ValueChanged();

				// Value 5 in bits 11..4 puts 1, 0, 1 into characters 4 to 6. Characters 7 to 11
				// take zeros, and the rest of the template stays as it was.
				Assert.Equal("0000" + "10100000" + new string('0', 20), clock.insertString(new string('0', 32)));

				mode.SelectedItem = "Off";
				// Off returns the template unchanged, whatever its length.
				Assert.Equal("abc", clock.insertString("abc"));
			}
		}

		[Fact]
		public void TheRangeSetsTheValueMaximum()
		{
			using (LibraryClock clock = new LibraryClock())
			{
				DomainUpDown mode = Find<DomainUpDown>(clock, "SelectStatus");
				TrackBar values = Find<TrackBar>(clock, "ValueTrackBar");
				mode.SelectedItem = "Binär";
				values.Value = 1000;

				Find<TextBox>(clock, "textMSB").Text = "7";
				// Narrowing to 8 bits lowers the slider maximum to 255 and clamps the earlier
				// value of 1000 to it.
				Assert.Equal(255, values.Maximum);
				Assert.Equal(255, values.Value);

				Find<TextBox>(clock, "textMSB").Text = "15";
				mode.SelectedItem = "BCD";
				// BCD over 16 bits allows four decimal digits, so the maximum is 9999.
				Assert.Equal(9999, values.Maximum);
			}
		}
	}
}
