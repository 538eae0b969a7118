/*
 * Runs StartupForm's Compile, Clean and Start menu items against a real simulator in a throwaway
 * folder. It then checks the reported commands, the files left behind and the output LEDs. The
 * constructor points the form's private appPath and the working directory at that folder, and
 * Dispose restores the directory and deletes the folder. Message boxes are read and closed by a
 * timer that polls the open forms, because a menu click does not return while its box is open.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LED_Display;
using ProcessStartTest;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Drives the menu with Debian's ghdl (stubs/ghdl.exe on PATH) in a temporary program folder.
	/// </summary>
	public class SimulatorTests : IDisposable
	{
		/// <summary>
		/// A random name under the temp path, created in the constructor and removed with all its
		/// contents in Dispose.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		readonly string oldDirectory = Environment.CurrentDirectory;
		readonly StartupForm form = new StartupForm();

		public SimulatorTests()
		{
			Directory.CreateDirectory(folder);
			// Reflection sets the form's non-public appPath so that the menu commands work in this
			// folder.
			typeof(StartupForm).GetField("appPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, folder);
			Environment.CurrentDirectory = folder;
		}

		public void Dispose()
		{
			form.Dispose();
			Environment.CurrentDirectory = oldDirectory;
			Directory.Delete(folder, true);
		}

		void AddTestbench()
		{
			// Copies the testbench.vhd that ships beside the test assembly. Without it, the
			// elaborate step reports an error.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "testbench.vhd"), Path.Combine(folder, "testbench.vhd"));
		}

		/// <summary>
		/// Clicks a menu item and returns the text of the message box it shows, closing the box.
		/// </summary>
		string ClickForMessage(string item)
		{
			string text = null;
			using (Timer timer = new Timer { Interval = 100 })
			{
				timer.Tick += (sender, e) =>
				{
					// The box is found by its type name among the open forms, and its text is read
					// from the non-public field msgbox_text.
					Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
					if (box == null) return;
					// Polling stops once a box is found, so only the first box is read.
					timer.Stop();
					text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
					box.Close();
				};
				timer.Start();
				// The timer keeps ticking inside the box's modal loop, so text is set before Click
				// returns.
				Click(item);
			}
			// Stays null if the click showed no box.
			return text;
		}

		void Click(string item)
		{
			// Looks the item up by name in the top-level menu. PerformClick runs its handler on
			// this thread.
			StartupFormTests.Find<MenuStrip>(form, "menuStrip1").Items[item].PerformClick();
		}

		[Fact]
		public void CompileAnalysesEveryFileThenElaboratesTheTestbench()
		{
			string missing = ClickForMessage("compileToolStripMenuItem");
			// With no testbench, the elaborate command still appears, followed by its error.
			Assert.Contains("ghdl.exe -e testbench" + Environment.NewLine + "Error", missing);

			AddTestbench();
			string result = ClickForMessage("compileToolStripMenuItem");

			// Each .vhd file is analysed with -a before -e elaborates the testbench entity. The
			// work library file appears only when this succeeds.
			Assert.StartsWith("ghdl.exe -a \"testbench.vhd\"" + Environment.NewLine + "ghdl.exe -e testbench", result);
			Assert.DoesNotContain("Error", result);
			Assert.True(File.Exists(Path.Combine(folder, "work-obj93.cf")));

			// About 78 KB of warnings, more than a pipe holds, must not stop the compiler.
			File.WriteAllText(Path.Combine(folder, "testbench.vhd"), "entity testbench is end entity;\narchitecture unbound of testbench is\ncomponent part is end component;\nbegin\n"
				+ string.Concat(Enumerable.Range(1, 400).Select(i => "instance_" + i + ": part;\n")) + "end architecture;\n");
			// The warning for the last of the 400 instances shows that the message holds the whole
			// output, not just a first part.
			Assert.Contains("instance \"instance_400\" of component \"part\" is not bound", ClickForMessage("compileToolStripMenuItem"));
		}

		[Fact]
		public void CleanRemovesTheWorkLibraryAndWaveforms()
		{
			AddTestbench();
			ClickForMessage("compileToolStripMenuItem");
			// An empty waveform file that Clean is expected to delete.
			File.WriteAllText(Path.Combine(folder, "Result.vcd"), "");

			string result = ClickForMessage("cleanToolStripMenuItem");

			// Both commands are listed. Afterwards no .vcd file and no work library file is left.
			Assert.Contains("ghdl.exe --clean", result);
			Assert.Contains("ghdl.exe --remove", result);
			Assert.Empty(Directory.GetFiles(folder, "*.vcd"));
			Assert.False(File.Exists(Path.Combine(folder, "work-obj93.cf")));
		}

		[Fact]
		public void StartEchoesAToggledInputOnTheOutputs()
		{
			AddTestbench();
			ClickForMessage("compileToolStripMenuItem");
			// The form is shown so its controls have handles and the loop below can pump their
			// updates.
			form.Show();
			LED_Display_Control ledOut = StartupFormTests.Find<LED_Display_Control>(form, "LED_Out");

			Click("startToolStripMenuItem");
			// Toggling bit 0 sends a new input line to the running testbench, which echoes it
			// back.
			StartupFormTests.Find<LED_Display_Control>(form, "LED_In").invertLEDAt(new Point(31, 0));

			Stopwatch waited = Stopwatch.StartNew();
			// DoEvents lets the form handle lines from the simulator. The loop gives up after 20
			// seconds, and the assert then reports the last LED string.
			while (ledOut.getLEDString() != "1" + new string('0', 31) && waited.Elapsed.TotalSeconds < 20)
				Application.DoEvents();
			Assert.Equal("1" + new string('0', 31), ledOut.getLEDString());
		}

		[Fact]
		public void StartReadsOutputsWhileTheSimulatorWritesDiagnostics()
		{
			// 160 KB of diagnostics on standard error, and a report (ghdl writes it to standard
			// output), before the first line of outputs.
			File.WriteAllText(Path.Combine(folder, "testbench.vhd"), @"use std.textio.all;
entity testbench is
end entity testbench;
architecture noisy of testbench is
	file diagnostics : text open write_mode is ""/dev/stderr"";
begin
	process
		variable l : line;
	begin
		for i in 1 to 2000 loop
			write(l, string'(""a long diagnostic line that the simulator writes while it runs, again and again""));
			writeline(diagnostics, l);
		end loop;
		report ""run 1 starts"";
		loop
			write(l, string'(""00000000000000000000000000000001""));
			writeline(output, l);
			exit when endfile(input);
			readline(input, l);
			deallocate(l);
		end loop;
		wait;
	end process;
end architecture noisy;
");
			// This testbench replaces the shipped one, so AddTestbench is not called.
			ClickForMessage("compileToolStripMenuItem");
			form.Show();
			LED_Display_Control ledOut = StartupFormTests.Find<LED_Display_Control>(form, "LED_Out");

			Click("startToolStripMenuItem");

			Stopwatch waited = Stopwatch.StartNew();
			// The testbench writes bit 31 first, so its line that ends in 1 appears as a leading 1
			// in getLEDString. This only arrives if standard output is read while standard error
			// fills.
			while (ledOut.getLEDString() != "1" + new string('0', 31) && waited.Elapsed.TotalSeconds < 20)
				Application.DoEvents();
			Assert.Equal("1" + new string('0', 31), ledOut.getLEDString());
		}
	}
}
