// The demo's scene as the engine would load it: 24 helicopters, four domes, the camera rig and the demo.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Scene{

	public readonly AH_SimpleDemo				demo;
	public readonly List<AH_AnimationHelper>	helpers	= new List<AH_AnimationHelper>();
	public readonly List<GameObject>			domes	= new List<GameObject>();

	public AH_AnimationHelper active{
		get { return helpers.Find(h => h.gameObject.activeSelf); }
	}

	public GameObject activeDome{
		get { return domes.Find(d => d.activeSelf); }
	}

	// Only AH_Army and the Vietnam dome start active; the demo switches the others itself.
	public Scene(){
		Engine.Reset();
		demo					= new GameObject("Demo").AddComponent<AH_SimpleDemo>();
		Transform camParent		= new GameObject("CamParent").transform;
		demo.DemoCamera			= Child("Camera", Child("CamSubParent", camParent)).gameObject.AddComponent<Camera>();
		demo.LookTarget			= Child("LookTarget", new GameObject("LookAtParent").transform);
		demo.HelicoptersParent	= new GameObject("HelicoptersParent").transform;
		foreach (FieldInfo field in typeof(AH_SimpleDemo).GetFields()){
			if (field.Name.StartsWith("AH_")){
				AH_AnimationHelper helper = Helicopter(field.Name, demo.HelicoptersParent);
				helper.gameObject.SetActive(field.Name == "AH_Army");
				helpers.Add(helper);
				field.SetValue(demo, helper.gameObject);
			}
			if (field.Name.StartsWith("DemoSphere")){
				GameObject dome = new GameObject(field.Name);
				dome.SetActive(field.Name == "DemoSphereVietnam");
				domes.Add(dome);
				field.SetValue(demo, dome);
			}
		}
	}

	// A helicopter model with every part set into its helper; the mobile ones turn their tail rotor about X.
	public static AH_AnimationHelper Helicopter(string name, Transform parent){
		GameObject body				= new GameObject(name);
		body.transform.parent		= parent;
		AH_AnimationHelper helper	= body.AddComponent<AH_AnimationHelper>();
		helper.isMobileModel		= name.Contains("MOBILE");
		helper.hasRotatableGuns		= true;
		helper.hasRotatableWindows	= true;
		helper.mainRotor			= Child("Main Rotor", body.transform);
		helper.tailRotor			= Child("Tail Rotor", body.transform);
		helper.gunPod				= Child("Gun Pod", body.transform);
		helper.guns					= Child("Guns", helper.gunPod);
		helper.pilotWindow			= Child("Pilot Door", body.transform);
		helper.gunnerWindow			= Child("Gunner Door", body.transform);
		helper.helicopterSound		= body.AddComponent<AudioSource>();
		helper.exhaustParticles		= body.AddComponent<ParticleSystem>();
		return helper;
	}

	public static Transform Child(string name, Transform parent){
		Transform child	= new GameObject(name).transform;
		child.parent	= parent;
		return child;
	}

	// Runs the given seconds in frames of 1/60 s.
	public static void Run(float seconds){
		for (int i = 0; i < Math.Round(seconds * 60); i++)
			Engine.Frame(1 / 60f);
	}

	// Runs one frame with a mouse click at that screen point.
	public static void Click(float x, float y){
		Engine.Click(x, y);
		Run(1 / 60f);
	}
}
