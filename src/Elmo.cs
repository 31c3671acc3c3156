using System;
using Microsoft.SPOT;

namespace abstractState
{
	/// <summary>
	/// Motor control for the bellows; the flags are read before starting a move so a running move
	/// is not restarted.
	/// </summary>
	class Elmo
	{
		public static Boolean retracting = false;
		public static Boolean extending = false;

		public static void retractBellows(int speedCPS)
		{
		}

		public static void extendBellows(int speedCPS)
		{
		}

		public static void stopMotor()
		{
		}
	}
}
