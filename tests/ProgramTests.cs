/*
 * Runs the built program as a child process and checks its console output end to end. Lines are
 * read until five state announcements have appeared, then one more is read, and the child is
 * killed. Each state line's index is recorded, so later asserts can slice the output between
 * successive states.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace abstractState.Tests
{
	public class ProgramTests
	{
		const string StatePrefix = "Current state num = ";
		const string Timeout = "Need to handle this exception: System.Threading.ThreadInterruptedException";

		[Fact]
		public async Task StartRunsInitMissionThenProfilesByTheStatesLimits()
		{
			// Starts the built program as its users do, until Ascend has handed back to Descend.
			ProcessStartInfo start = new ProcessStartInfo("dotnet", "abstractState.dll");
			start.WorkingDirectory = AppContext.BaseDirectory;
			start.RedirectStandardOutput = true;
			List<string> lines = new List<string>();
			List<int> stateLines = new List<int>();
			using (Process process = Process.Start(start))
			using (CancellationTokenSource cancel = new CancellationTokenSource(TimeSpan.FromSeconds(180)))
			{
				try
				{
					string line;
					// The count check comes first, so reading stops right after the fifth state
					// line. stateLines holds that line's index in lines, for example 1 when it
					// directly follows Program Started.
					while (stateLines.Count < 5 && (line = await process.StandardOutput.ReadLineAsync(cancel.Token)) != null)
					{
						if (line.StartsWith(StatePrefix))
							stateLines.Add(lines.Count);
						lines.Add(line);
					}
					// The assert on the line after the fifth state needs this extra line.
					lines.Add(await process.StandardOutput.ReadLineAsync(cancel.Token));
				}
				finally
				{
					// This runs even when the 180 s token cancels a read, so the child does not
					// outlive the test.
					process.Kill();
				}
			}

			Assert.Equal("Program Started", lines[0]);
			Assert.Equal(new[] { "initMission Init Mission", "initProfile Init Profile", "descend Descend", "ascend Ascend", "descend Descend" },
				stateLines.ConvertAll(i => lines[i].Substring(StatePrefix.Length)));
			foreach (string step in new[] { "Bellows inside limits", "Sending SBE41 ds command.", "Sending Optode GetALL command.", "Initializing FLBB." })
				Assert.InRange(lines.IndexOf(step), stateLines[0], stateLines[1]);
			Assert.Equal("InitProfile State Entry", lines[stateLines[1] + 1]);
			// Every descent reruns its entry step.
			Assert.Equal("Doing basic state entry", lines[stateLines[4] + 1]);
			// Descend and Ascend are left by their time limits alone.
			Assert.Contains(lines.GetRange(stateLines[2], stateLines[3] - stateLines[2]), l => l.StartsWith(Timeout));
			Assert.Contains(lines.GetRange(stateLines[3], stateLines[4] - stateLines[3]), l => l.StartsWith(Timeout));
		}
	}
}
