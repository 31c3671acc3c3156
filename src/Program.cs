/*
 * Main state loop. Each state object sits in the array slot that matches its CPFStates value. A
 * state runs under an ExecutionConstraint set from its ECTimeout, and the loop repeats
 * doStateActions, checkEvents, processSQ and a 2.5 second sleep until checkEvents names another
 * state. When the timeout throws a ConstraintException, doTimeoutAction picks the next state, and
 * the constraint is removed before the switch.
 */
using System;
using System.Threading;
using System.Text;
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;


namespace abstractState
{
	public class Program
	{
		public enum CPFStates
		{
			initMission, initProfile, descend, ascend, cpfStatesLength
		}
		/// <summary>
		/// cpfStatesLength is the last enum member, so its value is the number of states.
		/// </summary>
		private static StateBase[] cpfState = new StateBase[(int)CPFStates.cpfStatesLength];
		public static CPFStates currentState;
		private static StringBuilder sbTemp = new StringBuilder(128);
		public static void Main()
		{
			Debug.Print("Program Started");
			cpfState[(int)CPFStates.initMission] = new InitMission("Init Mission");
			cpfState[(int)CPFStates.initProfile] = new InitProfile("Init Profile");
			cpfState[(int)CPFStates.descend] = new Descend("Descend");
			cpfState[(int)CPFStates.ascend] = new Ascend("Ascend");
			BuoyancyControl.init();
			currentState = CPFStates.initMission;

			CPFStates nextState = currentState;
			int csNum = (int)currentState;
			while (true)
			{
				try
				{
					Microsoft.SPOT.ExecutionConstraint.Install(cpfState[csNum].ECTimeout, 0);
					Debug.Print("Current state num = " + currentState + " " + cpfState[csNum].stateName);
					
					// Loop for this state
					do
					{
						cpfState[csNum].doStateActions();
						nextState = cpfState[csNum].checkEvents();
						processSQ();
						Thread.Sleep(2500);
					} while (nextState == currentState);
				}
				catch (Exception ex)
				{
					Debug.Print("Need to handle this exception: " + ex);
					// Any other exception leaves nextState equal to currentState, so the same
					// state starts over under a new constraint.
					if (ex is ConstraintException)
						nextState = cpfState[csNum].doTimeoutAction();
				}
				Microsoft.SPOT.ExecutionConstraint.Install(-1, 0);
				currentState = nextState;
				csNum = (int)currentState;
			}
		}

		private static void processSQ()
		{
		}
	}
}
