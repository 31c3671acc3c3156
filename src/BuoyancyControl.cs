/*
 * Static store for the bellows position, its travel limits and two pressure bands. The setters are
 * private and only init writes, setting the bands, so position and limits stay at their default of
 * zero.
 */
using Microsoft.SPOT;

namespace abstractState
{
	public static class BuoyancyControl
	{
		#region Private_Vars
		private static double _bellowsPosition;
		private static double _bellowsUpperLimit;
		private static double _bellowsLowerLimit;
		private static double _iB, _oB;           // inner and outer pressure bands
		#endregion
		// Static Properties
		public static double bellowsPosition { get { return _bellowsPosition; } private set { _bellowsPosition = value; } }
		public static double bellowsUpperLimit { get { return _bellowsUpperLimit; } private set { _bellowsUpperLimit = value; } }
		public static double bellowsLowerLimit { get { return _bellowsLowerLimit; } private set { _bellowsLowerLimit = value; } }

		public static double IB { get { return _iB; } private set { _iB = value; } }
		public static double OB { get { return _oB; } private set { _oB = value; } }

		#region Misc_Methods
		/// <summary>
		/// Program.Main calls this once before the state loop starts, so the bands are set before
		/// any state can read IB or OB.
		/// </summary>
		public static void init()
		{
			IB = .75;
			OB = 2.0;
		}
		public static void resetPVPID()
		{
		}
		#endregion Methods
	}
}
