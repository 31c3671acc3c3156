/*
 * Drives single states directly and captures console output in a StringWriter for each test
 * instance. Afterwards it restores the console and the static bellows position.
 */
using System;
using System.IO;
using Xunit;

namespace abstractState.Tests
{
	public class StateTests : IDisposable
	{
		readonly TextWriter console = Console.Out;
		readonly StringWriter output = new StringWriter();

		public StateTests()
		{
			Console.SetOut(output);
		}

		public void Dispose()
		{
			Console.SetOut(console);
			// SV is static, so a position left by one test would steer the next.
			StateBase.SV.bellowsPosition = double.NaN;
		}

		int Printed(string text)
		{
			// Counts whole lines equal to text, which lets a test show that a message was printed
			// once rather than repeated.
			return Array.FindAll(output.ToString().Split(Environment.NewLine), line => line == text).Length;
		}

		[Fact]
		public void InitMissionMovesTheBellowsInsideTheirLimitsWithoutRestartingAMove()
		{
			InitMission state = new InitMission("Init Mission");
			state.doStateActions();
			StateBase.SV.bellowsPosition = 5;
			Assert.Equal(1, state.doStateActions());
			Assert.True(Elmo.retracting);
			Assert.Equal(1, state.doStateActions());
			// The second pass at position 5 must not reissue the retract command, so the message
			// appears only once.
			Assert.Equal(1, Printed("Retracting bellows at 10000 counts per second."));

			StateBase.SV.bellowsPosition = -5;
			Assert.Equal(1, state.doStateActions());
			Assert.True(Elmo.extending);
			Assert.False(Elmo.retracting);

			StateBase.SV.bellowsPosition = double.NaN;
			Assert.Equal(2, state.doStateActions());
			Assert.False(Elmo.extending || Elmo.retracting);
			// Allows up to 20 passes for the state to leave initMission.
			for (int pass = 0; pass < 20 && state.checkEvents() == Program.CPFStates.initMission; pass++)
				state.doStateActions();
			Assert.Equal(Program.CPFStates.initProfile, state.checkEvents());
		}

		[Fact]
		public void InitProfileRepeatsItsEntryOnTheNextProfile()
		{
			InitProfile state = new InitProfile("Init Profile");
			state.doStateActions();
			Assert.Equal(Program.CPFStates.descend, state.checkEvents());
			state.doStateActions();
			Assert.Equal(2, Printed("InitProfile State Entry"));
		}

		[Fact]
		public void GetStringReadsTheEmbeddedResource()
		{
			Assert.Equal("abstractState resources", Resources.GetString(Resources.StringResources.String1));
		}
	}
}
