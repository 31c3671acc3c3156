/*
 * Bellows motor driver that only logs each command and records the direction in two static flags.
 * Every call leaves at most one flag true, so callers can skip reissuing a move that is already
 * running.
 */
using System;
using Microsoft.SPOT;

namespace abstractState
{
	class Elmo
	{
		public static Boolean retracting = false;
		public static Boolean extending = false;

		public static void retractBellows(int speedCPS)
		{
			Debug.Print("Retracting bellows at " + speedCPS + " counts per second.");
			retracting = true;
			extending = false;
		}

		public static void extendBellows(int speedCPS)
		{
			Debug.Print("Extending bellows at " + speedCPS + " counts per second.");
			extending = true;
			retracting = false;
		}

		public static void stopMotor()
		{
			Debug.Print("Stopping bellows motor.");
			retracting = false;
			extending = false;
		}
	}
}
