/*
 * Runs ghdl.exe with redirected streams and relays its output. StartProcess subscribes to the
 * parent's ControlChange event, then starts the process and a background thread running
 * ReadProcessOutput. That loop answers each non-empty output line with the latest ControlStatus
 * and raises SimulationChange only when the line differs from the previous one. ControlStatus is
 * shared between the form thread and the reader thread.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ProcessStartTest
{
	public class ProcessControl : Form
	{
		public delegate void SimulationChangeHandler(object Value, SimulationEventArgs e);
		public event SimulationChangeHandler SimulationChange;
		private Process process = null;
		private string ControlStatus = "";
		public ProcessControl()
		{
		}
		public bool StartProcess(StartupForm parent)
		{
			parent.ControlChange += new StartupForm.ControlChangeHandler(this.ControlChanged);
			ProcessStartInfo startInfo = new ProcessStartInfo("ghdl.exe", "-r testbench --vcd=Result.vcd");
			startInfo.ErrorDialog = false;
			// Stream redirection requires UseShellExecute to be false.
			startInfo.UseShellExecute = false;
			startInfo.RedirectStandardError = true;
			startInfo.RedirectStandardInput = true;
			startInfo.RedirectStandardOutput = true;
			startInfo.CreateNoWindow = true;
			this.process = new Process();
			this.process.StartInfo = startInfo;
			bool ok = this.process.Start();
			if (!ok)
			{
				return false;
			}
			Thread thread;
			try
			{
				thread = new Thread(new ThreadStart(this.ReadProcessOutput));
				// A background thread does not keep the application alive after the forms close.
				thread.IsBackground = true;
				thread.Start();
				return true;
			}
			catch
			{
				thread = null;
			}
			return false;
		}
		public void ControlChanged(object sender, EventArgs e)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new EventHandler(this.ControlChanged), new object[]
				{
					sender,
					e
				});
				return;
			}
			this.ControlStatus = ((SimulationEventArgs)e).Value;
		}
		protected virtual void ReadProcessOutput()
		{
			string line;
			string oldline = "";
			StreamReader standardOutput;
			StreamReader standardError;
			try
			{
				standardOutput = this.process.StandardOutput;
				standardError = this.process.StandardError;
				// Stderr is drained asynchronously so a full error pipe cannot stall the child
				// while this loop reads stdout.
				Task<string> errorText = standardError.ReadToEndAsync();
				while ((line = this.process.StandardOutput.ReadLine()) != null)
				{
					if (line != "")
					{
						// ControlStatus is an empty string until the first ControlChange arrives.
						this.process.StandardInput.WriteLine(this.ControlStatus);
						// Repeated lines are answered but not reported: "A", "A", "B" raises two
						// events.
						if (oldline != line)
						{
							oldline = line;
							if (this.SimulationChange != null)
							{
								// This runs on the reader thread, so handlers that touch controls
								// must marshal to their own thread.
								this.SimulationChange(this, new SimulationEventArgs(line));
							}
						}
					}
					Thread.Sleep(10);
				}
				string fehlertext = "Out:\n" + this.process.StandardOutput.ReadToEnd() + "Error:\n" + errorText.Result;
				// The two labels take 12 characters, so the box appears only when output and error
				// text together exceed 2 characters.
				if (fehlertext.Length > 14)
				{
					System.Windows.Forms.MessageBox.Show(fehlertext);
				}
				if (standardOutput != null)
				{
					standardOutput.Close();
				}
				if (standardError != null)
				{
					standardError.Close();
				}
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}
	}
}
