/*
 * Carries one string, a simulation output line or control status.
 */
using System;
namespace ProcessStartTest
{
	public class SimulationEventArgs : EventArgs
	{
		public readonly string Value;
		public SimulationEventArgs(string Val)
		{
			this.Value = Val;
		}
	}
}
