/*
 * Plays the game through its host with scripted moves (taps, holds, drags, waits, placements and
 * hits) and checks the host's reported text, the textures shown, the save file and the state of
 * components. Each test starts from a fresh Play instance, which has its own save folder, so saves
 * and scenes never carry over between tests. The tests cover menus, sound toggles, driving,
 * steering, crashes, parking, the timer, pausing, the back key and the visible wheels and camera.
 */
using UnityEngine;
using Xunit;

public class Jobs : Play
{
	[Fact]
	public void MainMenuPlayOpensLevelSelectAndQuitQuits()
	{
		// Each assertion reads only the output of its own Do call, so each loaded scene belongs to
		// the move just made.
		Assert.Contains("scene 16 loaded", Do("tap Play"));
		Assert.Contains("scene 0 loaded", Do("tap MainMenu"));
		Assert.Contains("the game quit", Do("tap Quit"));
	}

	[Fact]
	public void LevelSelectOpensLevelsUpToTheSavedOne()
	{
		// Writing the save before opening level select unlocks levels 1 to 3, while level 4 stays
		// locked.
		Saved = "3";
		Do("tap Play");
		Assert.Equal("level 3", Shown("Level 3"));
		Assert.Equal("locked", Shown("Level 4"));
		// Tapping a locked level produces no host output at all.
		Assert.Equal("", Do("tap Level 4"));
		Assert.Equal("locked", Shown("Level 4"));
		Assert.Contains("scene 3 loaded", Do("tap Level 3"));
	}

	[Fact]
	public void SaveWithoutANumberReadsAndIsRewrittenAsOne()
	{
		Do("tap Play");
		// The first visit to level select writes "1" to the save, and a value that is not a number
		// is later rewritten the same way.
		Assert.Equal("1", Saved);
		Saved = "two";
		Do("tap MainMenu", "tap Play");
		Assert.Equal("locked", Shown("Level 2"));
		Assert.Equal("1", Saved);
	}

	[Fact]
	public void MusicToggleStopsAndRestartsTheOneMusic()
	{
		// The test keeps this reference so that Assert.Same can show the main menu reload reused
		// this source.
		AudioSource music = Get<AudioSource>("BackgroundMusic");
		Do("tap MusicButton");
		Assert.False(music.isPlaying);
		Assert.True(Get<backButton>("BackButton").musicMuted);
		Do("tap MusicButton", "tap Play", "tap MainMenu");
		Assert.True(music.isPlaying);
		Assert.Same(music, Get<AudioSource>("BackgroundMusic"));
		Do("tap Play", "tap Level 1");
		// Entering a level removes BackgroundMusic, and leaving through the pause menu brings it
		// back playing.
		Assert.Null(GameObject.Find("BackgroundMusic"));
		Do("tap Pause Button", "tap MainMenu");
		Assert.True(Get<AudioSource>("BackgroundMusic").isPlaying);
	}

	[Fact]
	public void EffectsToggleSwitchesTheMotorAndTheClicks()
	{
		// While effects are off, both the car's motor sound and the Resume click are silent, and a
		// second tap restores both.
		Do("tap Play", "tap Level 1", "tap SfxButton");
		Assert.False(Get<Car>("Car").motorSound.isPlaying);
		Do("tap Pause Button", "tap Resume");
		Assert.False(Get<PauseButton>("Resume").clickSound.isPlaying);
		Do("tap SfxButton");
		Assert.True(Get<Car>("Car").motorSound.isPlaying);
		Do("tap Pause Button", "tap Resume");
		Assert.True(Get<PauseButton>("Resume").clickSound.isPlaying);
	}

	[Fact]
	public void GasDrivesBrakeBrakesAndReversesWhenStopped()
	{
		Do("tap Play", "tap Level 1", "hold Gas Pad");
		Car car = Get<Car>("Car");
		WheelCollider[] wheels = { car.frontRight, car.frontLeft, car.backRight, car.backLeft };
		// Holding gas drives all four wheels with 440 torque.
		Assert.All(wheels, w => Assert.Equal(440, w.motorTorque, 2));
		// After "place 0 0 5" the brake gives 1000 brake torque and no motor torque, while after
		// "place 0 0 0" it gives no brake and -440 torque, rounded before comparing.
		Do("lift Gas Pad", "place 0 0 5", "hold Brake Pad");
		Assert.All(wheels, w => Assert.Equal((1000f, 0f), (w.brakeTorque, w.motorTorque)));
		Do("lift Brake Pad", "place 0 0 0", "hold Brake Pad");
		Assert.All(wheels, w => Assert.Equal((0f, -440f), (w.brakeTorque, (float)System.Math.Round(w.motorTorque))));
	}

	[Fact]
	public void WheelSteersBothWaysWithinMaxAngleAndReturnsWhenLetGo()
	{
		// The wheel's centre is at (120, 120) on the screen.
		Do("tap Play", "tap Level 1", "hold Steering Wheel", "drag Steering Wheel 120 200", "drag Steering Wheel 200 120");
		WheelCollider front = Get<WheelCollider>("FrontLeft");
		// One pair of drags around the centre gives 4.5 degrees, and the mirrored pair gives -4.5.
		Assert.Equal(4.5f, front.steerAngle, 3);
		Do("drag Steering Wheel 120 200", "drag Steering Wheel 40 120");
		Assert.Equal(-4.5f, front.steerAngle, 3);
		for (int turn = 0; turn < 2; turn++)
			Do("drag Steering Wheel 120 40", "drag Steering Wheel 200 120", "drag Steering Wheel 120 200", "drag Steering Wheel 40 120");
		// Two full circles of drags would pass the limit, so the angle stops at -30.
		Assert.Equal(-30, front.steerAngle, 3);
		Do("lift Steering Wheel");
		Assert.Equal(0, front.steerAngle);
	}

	[Fact]
	public void CrashShowsItsMessageForTwoSecondsThenAgainReloadsTheLevel()
	{
		Do("tap Play", "tap Level 1", "hit cone");
		Assert.Equal("crashed", Shown("Messages"));
		// The message lasts two seconds: waiting 1.9 s loads nothing, and another 0.2 s loads
		// scene 17.
		Assert.DoesNotContain("loaded", Do("wait 1.9"));
		Assert.Contains("scene 17 loaded", Do("wait 0.2"));
		Assert.Equal("again", Shown("NextAgain"));
		Assert.Equal("", PlayerPrefs.GetString("AgainOrNext"));
		// Showing "again" means NextAgain reloads scene 1, the level that crashed.
		Assert.Contains("scene 1 loaded", Do("tap NextAgain"));
	}

	[Fact]
	public void ParkingUnlocksTheNextLevelAndNextLoadsIt()
	{
		Do("tap Play", "tap Level 1", "place 0 20 0");
		Assert.Equal("well done", Shown("Messages"));
		Assert.Contains("scene 17 loaded", Do("wait 2.1"));
		// Clearing level 1 raises the save to 2 before NextAgain loads scene 2.
		Assert.Equal("2", Saved);
		Assert.Equal("next", Shown("NextAgain"));
		Assert.Contains("scene 2 loaded", Do("tap NextAgain"));
		Do("place 0 20 0");
		Assert.Equal("well done", Shown("Messages"));
	}

	[Fact]
	public void TimerCountsDownAndAtZeroRestartsTheLevel()
	{
		Do("tap Play", "tap Level 1");
		Assert.Equal("01:00", GUI.labels[0].Value);
		Do("wait 30.5");
		// After 30.5 s, 29.5 s remain and the label shows 00:29, so the displayed seconds round
		// down.
		Assert.Equal("00:29", GUI.labels[0].Value);
		// At zero the timer acts like a crash, showing its message and then "again" after two
		// seconds.
		Do("wait 29.5");
		Assert.Equal("out of time", Shown("Messages"));
		Assert.Contains("scene 17 loaded", Do("wait 2.1"));
		Assert.Equal("again", Shown("NextAgain"));
		Assert.Contains("scene 1 loaded", Do("tap NextAgain"));
	}

	[Fact]
	public void PauseFreezesTimeAndItsButtonsResumeRestartAndLeave()
	{
		Do("tap Play", "tap Level 1", "tap Pause Button");
		Transform wheel = Get<Transform>("Steering Wheel");
		// Pausing sets timeScale to 0 and moves the steering wheel to x -10, and resuming puts it
		// back at 0.15.
		Assert.Equal((0f, "pause background", "resume", -10f), (Time.timeScale, Shown("PauseBackground"), Shown("Resume"), wheel.position.x));
		float timeLeft = Get<game>("game").timeLeft;
		Do("wait 1");
		Assert.Equal(timeLeft, Get<game>("game").timeLeft);
		Do("tap Resume");
		Assert.Equal((1f, null, null, 0.15f), (Time.timeScale, Shown("PauseBackground"), Shown("Resume"), wheel.position.x));
		// With the pause menu closed, its Restart and MainMenu buttons load nothing.
		Assert.DoesNotContain("loaded", Do("tap Restart", "tap MainMenu"));
		string restart = Do("tap Pause Button", "tap Restart");
		Assert.Contains("scene 1 loaded", restart);
		// Restarting also shows an interstitial ad, and both Restart and MainMenu reset timeScale
		// to 1.
		Assert.Contains("ad: interstitial shown", restart);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("scene 0 loaded", Do("tap Pause Button", "tap MainMenu"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BackKeyPausesALevelGoesBackFromLevelSelectAndQuitsTheMenu()
	{
		Do("tap Play", "tap Level 1", "back");
		Assert.True(Get<PauseMenu>("Pause Button").pauseMegnyitva);
		Do("tap MainMenu", "tap Play");
		// From level select, back returns to the main menu without quitting, and back from the
		// main menu quits.
		string back = Do("back");
		Assert.Contains("scene 0 loaded", back);
		Assert.DoesNotContain("the game quit", back);
		Assert.Contains("the game quit", Do("back"));
	}

	[Fact]
	public void VisibleWheelsFollowTheGroundAndRpmAndTheCameraNeverRolls()
	{
		Do("tap Play", "tap Level 1");
		Transform wheel = Get<Transform>("Wheel FrontLeft");
		Transform camera = Get<Transform>("Main Camera");
		Assert.Equal(0.35f, wheel.position.y, 3);
		Get<WheelCollider>("FrontLeft").rpm = 50;
		// The camera is given a 30-degree roll, which is gone after 0.1 s while the yaw of 20
		// degrees remains.
		camera.rotation = Quaternion.Euler(15, 20, 30);
		Do("wait 0.1");
		Assert.InRange(wheel.eulerAngles.x, 20, 40);
		Assert.Equal(0, Mathf.DeltaAngle(0, camera.eulerAngles.z), 2);
		Assert.Equal(20, camera.eulerAngles.y, 2);
		Object.Destroy(GameObject.Find("Ground"));
		Do("wait 0.1");
		// Without ground, the wheel drops from 0.35 to 0.3.
		Assert.Equal(0.3f, wheel.position.y, 3);
	}
}
