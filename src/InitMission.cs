/*
 * Mission start-up state that runs one step per main-loop pass. The steps are, in order: the
 * shared entry step, moving the bellows to at least 2 units inside both travel limits, a fixed
 * wait, then logging the sensor commands. Each step returns the index of the next step, which
 * doStateActions stores in currentAction. Reaching lastAction makes checkEvents hand over to
 * InitProfile, and if the 50000 ms timeout fires first, doTimeoutAction also picks InitProfile.
 */
using System;
using Microsoft.SPOT;

namespace abstractState
{
  public class InitMission : StateBase
  {
    private Action currentAction = Action.stateEntry;
    /// <summary>
    /// Static pass counter for checkBellowsMovement, shared by all instances; it goes back to 0
    /// when the wait ends.
    /// </summary>
    private static int callCount = 0;

    /// <summary>
    /// Member order matters, because each step returns a member cast to int and doStateActions
    /// casts it back to Action.
    /// </summary>
    enum Action { stateEntry, moveBellowsInsideLimits, checkBellowsMovement, sendSBE41_DS, sendOptodeGetAll, initFLBB, lastAction };

    public InitMission(String name)
    {
			stateName.Clear();
			stateName.Append(name);
			ECTimeout = 50000;
    }

    public override int doStateActions()
    {
			int nextAction = 0;
			switch (currentAction)
			{
				case Action.stateEntry:
					Debug.Print("InitMission State Entry");
					StateBase.basicStateEntry();
					// The entry step calls no step function; it returns 0 and moves straight on to
					// moveBellowsInsideLimits.
					nextAction = 0;
					currentAction = Action.moveBellowsInsideLimits;
					break;
				case Action.moveBellowsInsideLimits:
					nextAction = moveBellowsInsideLimits();
					if (nextAction >= 0)
						currentAction = (Action) nextAction;
					else
						Debug.Print("Error in InitMission moveBellowsInsideLimits");
					break;
				case Action.checkBellowsMovement:
					nextAction = checkBellowsMovement();
					if (nextAction >= 0)
						currentAction = (Action) nextAction;
					else
						Debug.Print("Error in InitMission checkBellowsMovement");
					break;
				case Action.sendSBE41_DS:
					nextAction = sendSBE41_DS();
					if (nextAction >= 0)
						currentAction = (Action) nextAction;
					else
						Debug.Print("Error in InitMission sendSBE41_DS");
					break;
				case Action.sendOptodeGetAll:
					nextAction = sendOptodeGetAll();
					if (nextAction >= 0)
						currentAction = (Action) nextAction;
					else
						Debug.Print("Error in InitMission sendOptodeGetAll");
					break;
				case Action.initFLBB:
					nextAction = initFLBB();
					if (nextAction >= 0)
						currentAction = (Action) nextAction;
					else
						Debug.Print("Error in InitMission initFLBB");
					break;
				case Action.lastAction:
					break;
			}
      return nextAction;
    }

    public override Program.CPFStates checkEvents()
    {
			// Only reaching lastAction ends this state normally, and currentAction is left at
			// lastAction afterwards.
			if (currentAction == Action.lastAction)
				return Program.CPFStates.initProfile;
			else
				return Program.CPFStates.initMission;
    }

    public override Program.CPFStates doTimeoutAction()
    {
			return Program.CPFStates.initProfile;
    }

		// Checks to see if the bellows needs to be moved and starts moving it
		private static int moveBellowsInsideLimits()
		{
			// There is a margin of 2 on each side: with limits of 0 and 100, positions above 98
			// retract and positions below 2 extend. A NaN position fails both tests and reaches
			// the stop branch.
			if (SV.bellowsPosition > BuoyancyControl.bellowsUpperLimit - 2)
			{
				sbTemp.Clear();
				sbTemp.Append("Retracting bellows inside limits");
				// The direction flag stops repeated passes from reissuing the command. The step
				// returns itself and is polled again until the position is inside the limits.
				if (!Elmo.retracting)
					Elmo.retractBellows(10000);
				return (int)Action.moveBellowsInsideLimits;
			}
			else if (SV.bellowsPosition < BuoyancyControl.bellowsLowerLimit + 2)
			{
				sbTemp.Clear();
				sbTemp.Append("Extending bellows inside limits");
				if (!Elmo.extending)
					Elmo.extendBellows(10000);
				return (int)Action.moveBellowsInsideLimits;
			}
			else
			{
				Elmo.stopMotor();
				Debug.Print("Bellows inside limits");
				return (int)Action.checkBellowsMovement;
			}
		}

		private static int checkBellowsMovement()
		{
			Debug.Print("Checking bellows movement.");
			// callCount rises from 0 to 11 over the passes, so this step returns itself 11 times
			// and moves on at the 12th call.
			if (callCount > 10)
			{
				callCount = 0;
				return (int)Action.sendSBE41_DS;
			}
			else
			{
				callCount++;
				return (int)Action.checkBellowsMovement;
			}
		}

		private static int sendSBE41_DS()
		{
			Debug.Print("Sending SBE41 ds command.");
			return (int)Action.sendOptodeGetAll;
		}

		private static int sendOptodeGetAll()
		{
			Debug.Print("Sending Optode GetALL command.");
			return (int)Action.initFLBB;
		}

		private static int initFLBB()
		{
			Debug.Print("Initializing FLBB.");
			return (int)Action.lastAction;
		}
  }
}
