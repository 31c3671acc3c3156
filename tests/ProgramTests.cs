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

		/// <summary>
		/// Starts the built program as its users do and reads its lines until it prints stopLine.
		/// </summary>
		static async Task<List<string>> RunUntil(string stopLine)
		{
			ProcessStartInfo start = new ProcessStartInfo("dotnet", "abstractState.dll");
			start.WorkingDirectory = AppContext.BaseDirectory;
			start.RedirectStandardOutput = true;
			List<string> lines = new List<string>();
			using (Process process = Process.Start(start))
			using (CancellationTokenSource cancel = new CancellationTokenSource(TimeSpan.FromSeconds(180)))
			{
				try
				{
					string line;
					while ((line = await process.StandardOutput.ReadLineAsync(cancel.Token)) != null)
					{
						lines.Add(line);
						if (line == stopLine)
							return lines;
					}
				}
				finally
				{
					process.Kill();
				}
			}
			throw new Exception("The program ended before \"" + stopLine + "\":\n" + string.Join("\n", lines));
		}

		[Fact]
		public async Task StartRunsInitMissionThenHandsOverUntilDescendTimesOut()
		{
			List<string> lines = await RunUntil(StatePrefix + "ascend Ascend");

			Assert.Equal("Program Started", lines[0]);
			List<string> states = lines.FindAll(l => l.StartsWith(StatePrefix)).ConvertAll(l => l.Substring(StatePrefix.Length).Split(' ')[0]);
			Assert.Equal(new[] { "initMission", "initProfile", "descend", "ascend" }, states);
			int initProfile = lines.IndexOf(StatePrefix + "initProfile Init Profile");
			foreach (string step in new[] { "Bellows inside limits", "Sending SBE41 ds command.", "Sending Optode GetALL command.", "Initializing FLBB." })
				Assert.InRange(lines.IndexOf(step), 1, initProfile);
			int descend = lines.IndexOf(StatePrefix + "descend Descend");
			Assert.Contains(lines.GetRange(descend, lines.Count - descend), l => l.StartsWith("Need to handle this exception: System.Threading.ThreadInterruptedException"));
		}
	}
}
