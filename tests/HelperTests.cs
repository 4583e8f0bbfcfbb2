/*
 * Tests the helicopter animation on one lone model, built with no parent and driven through whole
 * frames. The constructor resets the engine and builds a fresh "AH_Army" model, which is not a
 * mobile one, so its tail rotor turns about Z. Run swaps the console for a string writer during
 * the frames, so tests can read the setup messages. Parallel runs are switched off because the
 * engine's objects, clock and GUI state are static and shared.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one world and one clock, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HelperTests{

	private readonly AH_AnimationHelper helper;

	public HelperTests(){
		Engine.Reset();
		helper = Scene.Helicopter("AH_Army", null);
	}

	// Runs the frames and returns what they logged.
	internal static string Run(float seconds){
		// Output is sent to the writer only for these frames, then the previous console is
		// restored.
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		Scene.Run(seconds);
		Console.SetOut(console);
		return log.ToString();
	}

	[Fact]
	public void SetupSwitchesOffWhatMissesAPart(){
		// With parts missing before the first frame, setup is expected to log each one and clear
		// the gun and window flags. The rotors must not turn even with the engine on.
		helper.mainRotor	= null;
		helper.guns			= null;
		helper.gunnerWindow	= null;
		helper.engineOn		= true;
		string log = Run(1);
		Assert.Contains("Main Rotor", log);
		Assert.Contains("the Guns in the Inspector", log);
		Assert.Contains("Gunner Window", log);
		Assert.False(helper.hasRotatableGuns);
		Assert.False(helper.hasRotatableWindows);
		Assert.Equal(0, helper.currentRPM);
		Assert.Equal(0, helper.tailRotor.localEulerAngles.z);
	}

	[Fact]
	public void MissingSoundAndExhaustAreSkipped(){
		helper.helicopterSound	= null;
		helper.exhaustParticles	= null;
		helper.engineOn			= true;
		Run(0.1f);
		// Without sound and exhaust, the RPM update is expected to run anyway.
		Assert.Equal(0.3f, helper.currentRPM);
	}

	[Fact]
	public void RotorsClimbToTargetFallBackAndSpinDown(){
		AudioSource sound		= helper.helicopterSound;
		ParticleSystem exhaust	= helper.exhaustParticles;
		sound.volume			= 0.5f;
		helper.useAcceleration	= true;
		helper.engineOn			= true;
		helper.targetRPM		= 1;
		Run(1);
		// With acceleration on, one second is expected to climb only to 0.2. Four more seconds
		// reach the target of 1, where the volume set here comes back in full.
		Assert.Equal(0.2f, helper.currentRPM, 0.01f);
		Assert.True(sound.isPlaying);
		Assert.Equal(0.3f, sound.pitch, 0.01f);
		Assert.Equal(0.333f, sound.volume, 0.01f);
		Assert.True(exhaust.isPlaying);
		Assert.Equal(0.8f, exhaust.startSpeed, 0.01f);

		Run(4);
		Assert.Equal(1, helper.currentRPM, 0.01f);
		Assert.Equal(0.5f, sound.volume);
		Assert.InRange(exhaust.maxParticles, 99, 100);
		float main = helper.mainRotor.localEulerAngles.y;
		float tail = helper.tailRotor.localEulerAngles.z;
		Run(1 / 60f);
		// At RPM 1 the main rotor turns 1460 degrees a second backwards. Adding 360 before % keeps
		// the expected value in 0..360, as Wrap does: from 10, it gives (10 − 24.33 + 360) % 360 =
		// 345.67.
		Assert.Equal((main - 1460 / 60f + 360) % 360, helper.mainRotor.localEulerAngles.y, 0.01f);
		Assert.Equal((tail + 1460 / 60f) % 360, helper.tailRotor.localEulerAngles.z, 0.01f);

		helper.targetRPM = 0;
		Run(4);
		// With a target of 0 the rotors settle at 0.3, not at 0, while the engine is on.
		Assert.Equal(0.3f, helper.currentRPM, 0.01f);

		helper.engineOn = false;
		Run(2);
		Assert.Equal(0, helper.currentRPM);
		Assert.False(sound.isPlaying);
		Assert.False(exhaust.isPlaying);
	}

	[Fact]
	public void WithoutAccelerationRotorsJumpToTargetAndStopAtOnce(){
		helper.isMobileModel	= true;
		helper.engineOn			= true;
		helper.targetRPM		= 0.5f;
		Run(1 / 60f);
		Assert.Equal(0.65f, helper.currentRPM, 0.001f);
		// A mobile model turns its tail rotor about X: 1460 × 0.65 / 60 ≈ 15.82 degrees in one
		// frame, with Z left at 0.
		Assert.Equal(1460 * 0.65f / 60, helper.tailRotor.localEulerAngles.x, 0.01f);
		Assert.Equal(0, helper.tailRotor.localEulerAngles.z);

		helper.engineOn = false;
		Run(1 / 60f);
		// Without acceleration, switching off leaves the RPM where it was but stops the sound and
		// the exhaust.
		Assert.Equal(0.65f, helper.currentRPM, 0.001f);
		Assert.False(helper.helicopterSound.isPlaying);
		Assert.False(helper.exhaustParticles.isPlaying);
	}

	[Fact]
	public void DoorsOpenAndCloseAndCloseWins(){
		helper.openPilotWindow	= true;
		helper.openGunnerWindow	= true;
		Run(0.2f);
		// 60 degrees in 0.2 s means 300 degrees a second. The doors stop at 100 and 300 and clear
		// their open flags.
		Assert.Equal(60, helper.pilotWindow.localEulerAngles.z, 0.01f);
		Run(0.2f);
		Assert.Equal(100, helper.pilotWindow.localEulerAngles.z);
		Assert.Equal(300, helper.gunnerWindow.localEulerAngles.z);
		Assert.False(helper.openPilotWindow || helper.openGunnerWindow);

		helper.openPilotWindow	= true;
		// When both flags are set, closing wins. After 0.2 s the door is back at 100 − 60 = 40.
		helper.closePilotWindow	= true;
		Run(0.2f);
		Assert.False(helper.openPilotWindow);
		Assert.Equal(40, helper.pilotWindow.localEulerAngles.z, 0.01f);
		Run(0.2f);
		Assert.Equal(0, helper.pilotWindow.localEulerAngles.z);
		Assert.False(helper.closePilotWindow);
	}

	[Fact]
	public void GunInputsAreClampedOntoTheirRanges(){
		helper.gunAngleHorizontally	= 2;
		helper.gunAngleVertically	= -3;
		Run(1 / 60f);
		// The vertical input of −3 is clamped back to −1 in the field. The guns' 345 is −15 after
		// Wrap.
		Assert.Equal(-1, helper.gunAngleVertically);
		Assert.Equal(205, helper.gunPod.localEulerAngles.y, 0.01f);
		Assert.Equal(345, helper.guns.localEulerAngles.z, 0.01f);
	}
}
