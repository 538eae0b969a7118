/*
 * Connects the external simulator's build commands and a running simulation to the form's switches
 * and displays. The Compile and Clean menu items run ghdl.exe synchronously in the program folder
 * and show the collected console text in a message box. Start hands the form to ProcessControl and
 * then pushes the current input state once. Later edits on LED_In or the clock generator raise
 * ControlChange with a combined input string. ProcessControl's SimulationChange values are shown
 * on LED_Out and SevenSeg.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading.Tasks;




namespace ProcessStartTest
{
	public partial class StartupForm : Form
	{
		ProcessControl pCont;
		string appPath;
		
		public delegate void ControlChangeHandler(object Value, SimulationEventArgs e);
		
		ControlChangeHandler controlChange;
		
		/// <summary>
		/// Explicit accessors over the private delegate controlChange let Changed test it for null and
		/// call it directly.
		/// </summary>
		public event ControlChangeHandler ControlChange
		{
			add {controlChange += value;}
			remove {controlChange -= value;}
		}
		
		public   StartupForm()
		{
			InitializeComponent();
			
			appPath = Path.GetDirectoryName(Application.ExecutablePath);

			// Child processes inherit this PATH. The relative Ghdl entries resolve against the
			// current directory, not appPath.
			string s = Environment.GetEnvironmentVariable("PATH") + ";..\\Ghdl\\lib;..\\Ghdl\\bin;" + appPath;
			Environment.SetEnvironmentVariable("PATH", s);

			pCont = new ProcessControl();
			pCont.SimulationChange += new ProcessControl.SimulationChangeHandler(this.SimulationChanged);
		}
		
		public void SimulationChanged(object sender, EventArgs e)
		{
			// SimulationChange may arrive on another thread, so Invoke re-enters this method on
			// the UI thread and blocks until it finishes.
			if (this.InvokeRequired)
			{
				EventHandler d = new EventHandler(this.SimulationChanged);
				
				this.Invoke(d, new object[] {sender, e});

			}
			else
			{
				SimulationEventArgs s;
				string v;

				// Any EventArgs that is not a SimulationEventArgs throws InvalidCastException
				// here.
				s = (SimulationEventArgs) e;
				v = s.Value;
				LED_Out.setAllLEDs(v);

				SevenSeg.SegmentStr = v;
				
			}
		}



		void Changed(object sender, System.EventArgs e)
		{
			string v = LED_In.getLEDString();
			string clock = clockgeneratorControl.getString();
			
			
			// A non-empty clock string replaces the first 16 input characters and keeps characters
			// 16–31 of the LED_In string. This needs at least 16 clock characters and 32 LED
			// characters, or Substring throws.
			if (clock.Length > 0) v = clockgeneratorControl.getString().Substring(0, 16) + v.Substring(16, 16);

			
			// call out
			
			if (controlChange != null)
			{
				controlChange(this, new SimulationEventArgs(v));
			}
			
		}
		
		/// <summary>
		/// Returns the command line, then "Output" and "Error" sections, each added only if
		/// non-empty.
		/// </summary>
		string RunProcess(string exe, string args)
		{
			string result = "";
			
			ProcessStartInfo psi = new ProcessStartInfo(exe, args);
			psi.WorkingDirectory = appPath;
			psi.UseShellExecute = false;
			psi.ErrorDialog = false;
			psi.CreateNoWindow = true;
			psi.RedirectStandardError = true;
			psi.RedirectStandardInput = true;
			psi.RedirectStandardOutput = true;
			Process process = new Process();
			process.StartInfo = psi;
			process.Start();
			Task<string> outputText = process.StandardOutput.ReadToEndAsync();
			Task<string> errorText = process.StandardError.ReadToEndAsync();
			process.WaitForExit();
			
			result += psi.FileName + " " + psi.Arguments + Environment.NewLine;

			string output = outputText.Result;
			if (output.Length > 0)
				result += "Output" + Environment.NewLine + output + Environment.NewLine;
				
			string errors = errorText.Result;
			if (errors.Length > 0)
				result += "Error" + Environment.NewLine + errors + Environment.NewLine;

			process.StandardInput.Close();
			process.StandardOutput.Close();
			process.StandardError.Close();
			process.Dispose();
			return result;

		}
		
		void CompileToolStripMenuItemClick(object sender, EventArgs e)
		{
			string result = "";
			string[] list = Directory.GetFiles(appPath, "*.vhd");
			foreach (string s in list)
			{
				// The "*.vhd" pattern also matches ".vhdl" files, so this check prevents analysing
				// them twice.
				if (Path.GetExtension(s) != ".vhd") continue;
				result += RunProcess("ghdl.exe", "-a \"" + Path.GetFileName(s) + "\"");
			}
			
			list = Directory.GetFiles(appPath, "*.vhdl");
			foreach (string s in list)
			{
				result += RunProcess("ghdl.exe", "-a \"" + Path.GetFileName(s) + "\"");
			}

			// Elaboration of the testbench entity runs only after every file has been analysed.
			result += RunProcess("ghdl.exe", "-e testbench");
			MessageBox.Show(result);
		}
		
		void StartToolStripMenuItemClick(object sender, EventArgs e)
		{

			pCont.StartProcess(this);
			// A null sender still sends the current inputs, so the simulation starts with the
			// displayed state.
			Changed(null, EventArgs.Empty);
			
		}
		
		void CleanToolStripMenuItemClick(object sender, EventArgs e)
		{
			string result = "";
			result += RunProcess("ghdl.exe", "--clean");
			result += RunProcess("ghdl.exe", "--remove");
			// Also deletes waveform dumps that the simulator leaves in the program folder.
			string[] list = Directory.GetFiles(appPath, "*.vcd");
			foreach (string s in list)
			{
				File.Delete(s);
			}
			MessageBox.Show(result);
		}
	}
}
