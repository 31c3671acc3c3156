// Stand-in for the device's .NET Micro Framework runtime (Microsoft.SPOT), which no registry
// serves: only the members that abstractState calls, so that the program runs on .NET.
// .NET can deliver no other exception into a sleeping thread than ThreadInterruptedException,
// so the runtime's ConstraintException is mapped onto it here.
global using ConstraintException = System.Threading.ThreadInterruptedException;

using System;
using System.Resources;
using System.Threading;

namespace Microsoft.SPOT
{
	public static class Debug
	{
		public static void Print(string text)
		{
			Console.WriteLine(text);
		}
	}

	/// <summary>
	/// A watchdog for the installing thread: when timeout ms of clock time have passed it interrupts
	/// the thread, which then throws ConstraintException from its next Thread.Sleep.
	/// </summary>
	public static class ExecutionConstraint
	{
		private static readonly object sync = new object();
		private static Timer watchdog;
		private static int generation;

		/// <summary>
		/// Replaces the calling thread's constraint; a timeout of -1 only removes it.
		/// </summary>
		public static void Install(int timeout, int priority)
		{
			// Only the old watchdog can interrupt the wait for its lock; that interrupt is dropped.
			while (true)
			{
				try { Monitor.Enter(sync); break; }
				catch (ThreadInterruptedException) { }
			}
			try
			{
				int armed = ++generation;
				// An interrupt raised but not yet delivered must not reach the next state.
				try { Thread.Sleep(0); }
				catch (ThreadInterruptedException) { }
				if (watchdog != null)
					watchdog.Dispose();
				watchdog = null;
				if (timeout < 0)
					return;
				Thread thread = Thread.CurrentThread;
				watchdog = new Timer(delegate
				{
					lock (sync)
					{
						if (generation == armed)
							thread.Interrupt();
					}
				}, null, timeout, Timeout.Infinite);
			}
			finally
			{
				Monitor.Exit(sync);
			}
		}
	}

	public static class ResourceUtility
	{
		public static object GetObject(ResourceManager manager, Enum id)
		{
			return manager.GetObject(id.ToString());
		}
	}
}

namespace Microsoft.SPOT.Hardware
{
}
