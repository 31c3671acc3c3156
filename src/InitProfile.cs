/*
 * Short state that runs the shared entry step on its first pass and then hands control to Descend.
 * checkEvents sets currentAction back to stateEntry as it leaves, so every later profile repeats
 * the entry step.
 */
using System;
using Microsoft.SPOT;

namespace abstractState
{
  public class InitProfile : StateBase
  {
    private Action currentAction = Action.stateEntry;
		enum Action { stateEntry, lastAction };
    public InitProfile(String name)
    {
			stateName.Clear();
			stateName.Append(name);
			ECTimeout = 5000;
    }

    public override int doStateActions()
    {
      switch (currentAction)
      {
        case Action.stateEntry:
          Debug.Print("InitProfile State Entry");
          StateBase.basicStateEntry();
          currentAction = Action.lastAction;
          break;
        case Action.lastAction:
          break;
      }
      // This always returns 1, and the main loop ignores what doStateActions returns.
      return 1;
    }

    public override Program.CPFStates checkEvents()
    {
			if (currentAction == Action.lastAction)
			{
				currentAction = Action.stateEntry;
				return Program.CPFStates.descend;
			}
			else
				return Program.CPFStates.initProfile;
    }

    public override Program.CPFStates doTimeoutAction()
    {
			return Program.CPFStates.descend;
    }
  }

}
