/*
 * Checks game rules through the same scripted play: which tags crash the car and the trailer, when
 * driving stops working, how parking is detected, and how the save and the NextAgain choice behave
 * after a level ends.
 */
using UnityEngine;
using Xunit;

public class Rules : Play
{
	[Fact]
	public void TrailerAndCarCrashOnlyOnTheirOwnTags()
	{
		Saved = "2";
		// The car hitting garadge and the trailer hitting a wall do not crash; only the trailer
		// hitting garadge does.
		Do("tap Play", "tap Level 2", "hit garadge", "hit wall Trailer");
		Assert.False(Get<Car>("Car").crashed);
		Do("hit garadge Trailer");
		Assert.True(Get<Car>("Car").crashed);
	}

	[Fact]
	public void NothingDrivesAfterACrashATimeOutOrAClear()
	{
		Do("tap Play", "tap Level 1", "hit cone", "hold Gas Pad");
		Assert.Equal(0, Get<WheelCollider>("BackLeft").motorTorque);
		Do("lift Gas Pad", "wait 2.1", "tap NextAgain", "wait 60", "hold Gas Pad");
		Assert.Equal(0, Get<WheelCollider>("BackLeft").motorTorque);
		// After a clear, gas on a car placed with third value 5 brakes with 1000 instead of
		// driving.
		Do("lift Gas Pad", "wait 2.1", "tap NextAgain", "place 0 20 0", "place 0 20 5", "hold Gas Pad");
		Assert.Equal((1000f, 0f), (Get<WheelCollider>("BackLeft").brakeTorque, Get<WheelCollider>("BackLeft").motorTorque));
	}

	[Fact]
	public void ParkingNeedsFourSensorsInsideUnderHalfAKilometreAnHour()
	{
		// Placing at 18.5, or at 20 with third value 0.2, does not park, but 0.1 does.
		Do("tap Play", "tap Level 1", "place 0 18.5 0");
		Assert.False(Get<game>("game").carParked);
		Do("place 0 20 0.2");
		Assert.False(Get<game>("game").carParked);
		Do("place 0 20 0.1");
		Assert.Equal("well done", Shown("Messages"));
	}

	[Fact]
	public void RestartTakesPrecedenceOverNext()
	{
		// A crash within two seconds of parking shows "again" and keeps the save at 1.
		Do("tap Play", "tap Level 1", "place 0 20 0", "hit cone", "wait 2.1");
		Assert.Equal("again", Shown("NextAgain"));
		Assert.Equal("1", Saved);
	}

	[Fact]
	public void ReplayingALevelNeverLowersTheSave()
	{
		Saved = "5";
		Do("tap Play", "tap Level 1", "place 0 20 0", "wait 2.1");
		Assert.Equal("5", Saved);
		Assert.Equal("next", Shown("NextAgain"));
	}

	[Fact]
	public void ParkingTheLastLevelReturnsToTheMainMenu()
	{
		Saved = "15";
		// Clearing level 15 loads scene 0 instead of scene 17.
		Assert.Contains("scene 0 loaded", Do("tap Play", "tap Level 15", "place 0 20 0", "wait 2.1"));
	}
}
