/*
 * Ascend state that does nothing on each pass and never leaves on its own, so only its timeout
 * moves the main loop on to Descend.
 */
using System;
using Microsoft.SPOT;

namespace abstractState
{
	public class Ascend : StateBase
	{
		private Action currentAction = Action.stateEntry;
		enum Action { stateEntry, lastAction };
		public Ascend(String name)
		{
			stateName.Clear();
			stateName.Append(name);
			// 20000 ms is the constraint timeout the main loop installs while this state runs.
			ECTimeout = 20000;
		}

		public override int doStateActions()
		{
			return 0;
		}

		public override Program.CPFStates checkEvents()
		{
			return Program.CPFStates.ascend;
		}

		public override Program.CPFStates doTimeoutAction()
		{
			return Program.CPFStates.descend;
		}
	}
}
