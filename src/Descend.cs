/*
 * Descend state. On its first pass it runs the shared entry step, clears the parked flag and
 * resets the table number and profile state text. It then turns the PV PID flag on and settles in
 * setPV. checkEvents never asks to leave, so Descend ends only when its timeout fires and
 * doTimeoutAction picks Ascend.
 */
using System;
using System.Text;
using Microsoft.SPOT;

namespace abstractState
{
	public class Descend : StateBase
	{
		/// <summary>
		/// Instance field, reset to stateEntry when the state is left, so every descent reruns
		/// stateEntry.
		/// </summary>
		private Action currentAction = Action.stateEntry;
		/// <summary>
		/// Static, so all Descend instances share it; stateEntry sets it back to 0 at the start of
		/// each descent.
		/// </summary>
		private static int pressureTableNum = 0;
		private static readonly StringBuilder profileStateNone = new StringBuilder("None");
		static StringBuilder profileStateInBand = new StringBuilder("In Band");
		static StringBuilder profileStateOuterBand = new StringBuilder("Outer Band");
		static StringBuilder profileStateOutsideBand = new StringBuilder("Outside Band");
		enum Action { stateEntry, setPV, lastAction };

		/// <summary>
		/// Working label that stateEntry fills by appending the text of one of the fixed label
		/// builders, which leaves those builders unchanged.
		/// </summary>
		private static StringBuilder profileState = new StringBuilder(32);

		public Descend(String name)
		{
			stateName.Clear();
			stateName.Append(name);
			ECTimeout = 10000;
		}

		public override int doStateActions()
		{
			int nextAction = 0;
			switch (currentAction)
			{
				case Action.stateEntry:
					nextAction = stateEntry();
					// A negative result counts as an error: it is logged and currentAction keeps
					// its value, so the same step runs again on the next pass.
					if (nextAction >= 0)
						currentAction = (Action) nextAction;
					else
						Debug.Print("Error in Descend State Entry");
					break;
				case Action.setPV:
					nextAction = setPV();
					if (nextAction >= 0)
						currentAction = (Action) nextAction;
					else
						Debug.Print("Error in InitMission moveBellowsInsideLimits");
					break;
			}
			return nextAction;
		}

		public override Program.CPFStates checkEvents()
		{
			return Program.CPFStates.descend;
		}

		public override Program.CPFStates doTimeoutAction()
		{
			// Resets to stateEntry before leaving, so the next descent repeats the entry step.
			currentAction = Action.stateEntry;
			return Program.CPFStates.ascend;
		}

		static int stateEntry()
		{
			basicStateEntry();
			StateBase.SV.parked = false;
			pressureTableNum = 0;
			// This runs after basicStateEntry has cleared runPVPID and before the flag is set true
			// again below.
			BuoyancyControl.resetPVPID();
			StateBase.SV.runPVPID = true;
			profileState.Clear();
			profileState.Append(profileStateNone);
			return (int)Action.setPV;
		}

		static int setPV()
		{
			return (int)Action.setPV;
		}
	}
}
