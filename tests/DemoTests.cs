/*
 * Drives the whole demo the way the example does, then checks the scene's state after chosen
 * frames and panel clicks. Each test builds its own scene, runs frames and posts clicks at panel
 * points. It then checks which helicopter and dome are switched on, the active helicopter's state,
 * the camera's movement and the controls listed in GUI.drawn. The panel only reacts inside a
 * frame, so every click runs one frame of its own.
 */
using System;
using UnityEngine;
using Xunit;

// Click points come from the Rects in AH_SimpleDemo.OnGUI.
public class DemoTests{

	/// <summary>
	/// xUnit builds a new instance for each test, and the Scene constructor calls Engine.Reset. So
	/// each test starts with a fresh world and a clock at zero.
	/// </summary>
	private readonly Scene scene = new Scene();

	[Fact]
	public void SetupRunsTheFirstHelicopterWithAccelerationEverywhere(){
		// The first frame runs Awake and Start, where the demo's setup happens.
		Scene.Run(1 / 60f);
		Assert.All(scene.helpers, h => Assert.True(h.useAcceleration));
		Assert.True(scene.helpers[0].engineOn);
		Assert.Equal("AH_Desert", scene.active.name);
		Assert.Equal("DemoSphereDesert", scene.activeDome.name);
		Assert.False(scene.helpers[0].gameObject.activeSelf);
	}

	[Fact]
	public void SetupLeavesTheDemoIdleWhenSomethingIsMissing(){
		// The reference is cut before any frame runs, so setup meets it missing. The panel then
		// draws nothing and the first helicopter never starts.
		scene.demo.DemoCamera = null;
		Assert.Contains("set all required references", HelperTests.Run(1));
		Assert.Empty(GUI.drawn);
		Assert.Equal("AH_Army", scene.active.name);
		Assert.False(scene.active.engineOn);

		// A new Scene resets the engine, which drops the first scene's objects, so only this one
		// runs.
		Scene other = new Scene();
		// A bare object without the helper component stands in for one helicopter.
		other.demo.AH_NASA = new GameObject("AH_NASA");
		Assert.Contains("attach and setup the script", HelperTests.Run(1));
		Assert.Empty(GUI.drawn);
		Assert.False(other.helpers[0].engineOn);

		new Scene().demo.HelicoptersParent = null;
		Assert.Contains("set all required references", HelperTests.Run(1));
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void SchemeAndQualityPickHelicopterAndDomeAndCarryTheState(){
		// The point (30, 15) is the Expand GUI toggle; (30, 240) is the toggle that swings the gun
		// pod.
		Scene.Click(30, 15);
		Scene.Click(30, 240);
		// Three seconds let the gun angle move away from zero. Clicking the toggle again then
		// freezes it, so it can be compared after the switch.
		Scene.Run(3);
		Scene.Click(30, 240);
		AH_AnimationHelper previous = scene.active;
		Scene.Click(425, 45);
		Scene.Run(1 / 60f);
		Assert.Equal("AH_MOBILE_Desert", scene.active.name);
		Assert.False(previous.gameObject.activeSelf);
		Assert.True(scene.active.engineOn);
		// The new helicopter is expected to take over the old one's engine, RPM and gun angle.
		Assert.Equal(previous.currentRPM, scene.active.currentRPM, 0.01f);
		Assert.Equal(previous.gunAngleHorizontally, scene.active.gunAngleHorizontally);
		Assert.NotEqual(0, scene.active.gunAngleHorizontally);

		Scene.Click(675, 75);
		Scene.Run(1 / 60f);
		Assert.Equal("AH_MOBILE_NASA", scene.active.name);
		Assert.Equal("DemoSphereNYC", scene.activeDome.name);
		// Each Click runs its own frame, so these two clicks take effect one after the other.
		Scene.Click(690, 45);
		Scene.Click(175, 75);
		Scene.Run(1 / 60f);
		Assert.Equal("AH_MOBILE_SIMPLE_ArmyCamo1", scene.active.name);
		Assert.Equal("DemoSphereVietnam", scene.activeDome.name);
		Scene.Click(575, 75);
		Scene.Run(1 / 60f);
		Assert.Equal("DemoSphereAlaska", scene.activeDome.name);
		// However the choices were combined, exactly one helicopter and one dome stay switched on.
		Assert.Single(scene.helpers, h => h.gameObject.activeSelf);
		Assert.Single(scene.domes, d => d.activeSelf);
	}

	[Fact]
	public void PanelDrivesTheActiveHelicopter(){
		Scene.Run(1 / 60f);
		// When the panel is collapsed, only its toggle is drawn.
		Assert.Equal(new[] { "Expand GUI: False" }, GUI.drawn);
		Scene.Click(30, 15);
		Assert.Contains("Pilot Door: False", GUI.drawn);
		// These clicks set the RPM slider, then open the pilot and gunner doors. Half a second
		// lets both doors reach their limits.
		Scene.Click(150, 150);
		Scene.Click(30, 180);
		Scene.Click(30, 210);
		Scene.Run(0.5f);
		Assert.Equal(0.5f, scene.active.targetRPM, 0.01f);
		Assert.Equal(100, scene.active.pilotWindow.localEulerAngles.z);
		Assert.Equal(300, scene.active.gunnerWindow.localEulerAngles.z);
		// The same point clicked again closes the pilot door.
		Scene.Click(30, 180);
		Scene.Run(0.5f);
		Assert.Equal(0, scene.active.pilotWindow.localEulerAngles.z);

		Scene.Click(30, 240);
		Scene.Run(1);
		float pod = scene.active.gunPod.localEulerAngles.y;
		Scene.Run(1);
		Assert.NotEqual(pod, scene.active.gunPod.localEulerAngles.y);

		// With the engine off, the panel draws no sliders.
		Scene.Click(30, 140);
		Scene.Run(1 / 60f);
		Assert.False(scene.active.engineOn);
		Assert.DoesNotContain(GUI.drawn, control => control.StartsWith("Slider"));
	}

	[Fact]
	public void PanelHidesWhatTheHelicopterLacks(){
		// The parts are removed before the first frame, so setup turns off their features. The
		// expanded panel then draws 6 controls and none for doors or guns.
		scene.helpers[4].pilotWindow	= null;
		scene.helpers[4].guns			= null;
		Scene.Run(1 / 60f);
		Scene.Click(30, 15);
		Assert.Equal(6, GUI.drawn.Count);
		Assert.DoesNotContain(GUI.drawn, control => control.Contains("Door") || control.Contains("Guns"));
	}

	[Fact]
	public void CameraCirclesAimedAtTheTargetUntilSwitchedOff(){
		Scene.Run(1 / 60f);
		Transform cam		= scene.demo.DemoCamera.transform;
		Vector3 position	= cam.position;
		float fieldOfView	= scene.demo.DemoCamera.fieldOfView;
		Vector3 tilt		= scene.active.transform.localEulerAngles;
		// This dome belongs to the starting scheme and is expected to turn while the camera moves.
		Vector3 dome		= scene.domes[1].transform.localEulerAngles;
		Scene.Run(2);
		Assert.NotEqual(position, cam.position);
		Assert.NotEqual(fieldOfView, scene.demo.DemoCamera.fieldOfView);
		Assert.NotEqual(tilt, scene.active.transform.localEulerAngles);
		Assert.NotEqual(dome, scene.domes[1].transform.localEulerAngles);

		// A point ahead of the camera's parent, as far as the target, lies on the target.
		Vector3 from		= cam.parent.position;
		Vector3 target		= scene.demo.LookTarget.position;
		Transform probe		= Scene.Child("Probe", cam.parent);
		// The probe sits on the parent's local +Z axis, at the parent's distance from the target.
		// It can only land on the target if that axis points straight at it.
		probe.localPosition	= new Vector3(0, 0, MathF.Sqrt(MathF.Pow(target.x - from.x, 2) + MathF.Pow(target.y - from.y, 2) + MathF.Pow(target.z - from.z, 2)));
		Assert.Equal(target.x, probe.position.x, 0.01f);
		Assert.Equal(target.y, probe.position.y, 0.01f);
		Assert.Equal(target.z, probe.position.z, 0.01f);

		Scene.Click(30, 15);
		Scene.Click(675, 75);
		Scene.Run(1 / 60f);
		// This dome is expected to stay still under the newly chosen scheme.
		dome = scene.domes[3].transform.localEulerAngles;
		Scene.Run(1);
		Assert.Equal(dome, scene.domes[3].transform.localEulerAngles);

		// The point (30, 110) switches camera motion off, after which neither the camera nor the
		// helicopter's tilt changes.
		Scene.Click(30, 110);
		position	= cam.position;
		tilt		= scene.active.transform.localEulerAngles;
		Scene.Run(1);
		Assert.Equal(position, cam.position);
		Assert.Equal(tilt, scene.active.transform.localEulerAngles);
	}
}
