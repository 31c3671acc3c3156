/*
 * Base class for the states. It holds each state's display name and timeout, the shared SV values
 * read across states, a shared scratch buffer, and the entry step that stops the bellows motor and
 * clears runPVPID.
 */
using System.Text;
using Microsoft.SPOT;

namespace abstractState
{
	abstract public class StateBase
	{
		public readonly StringBuilder stateName = new StringBuilder(32);

		/// <summary>
		/// The static fields on this struct act as program-wide variables, so no SV instance is
		/// ever created.
		/// </summary>
		public struct SV
		{
			static public bool runPVPID = false;
			static public bool parked = false;
			static public int profileNum = -1;
			static public double pressure = double.NaN;
			static public double bellowsPosition = double.NaN;
		}

		private int _ECTimeout;

		protected static StringBuilder sbTemp = new StringBuilder(128);

		public int ECTimeout { get { return _ECTimeout; } protected set { _ECTimeout = value; } }

		public abstract int doStateActions();
		public abstract Program.CPFStates checkEvents();
		public abstract Program.CPFStates doTimeoutAction();

		// Does things that every state entry needs to do
		protected static int basicStateEntry()
		{
			Debug.Print("Doing basic state entry");
			Elmo.stopMotor();
			StateBase.SV.runPVPID = false;
			// Callers ignore this return value.
			return 1;
		}
	}
}
