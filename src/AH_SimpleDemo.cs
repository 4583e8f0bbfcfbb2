/*
 * Runs an interactive demo scene. An OnGUI panel chooses one of eight paint variants and one of
 * three platform sets, and toggles the engine, throttle, doors, gun sweep and camera motion.
 * Update then copies those choices into the active AH_AnimationHelper's public fields each frame.
 * ControlSetup, called from Start, checks every reference and gathers the 24 helper components
 * into an array indexed by variant + platform × 8. It sets dontExecute if anything is missing,
 * which makes Update and OnGUI do nothing. When the selection changes, ChangeDemoDomeAndHelicopter
 * swaps the backdrop sphere and hands the current helicopter's state to the new one.
 */
using UnityEngine;

    [System.Serializable]
	public class AH_SimpleDemo : MonoBehaviour{
	
	
	public Camera DemoCamera;
	public Transform LookTarget;
	public GameObject DemoSphereVietnam;
	public GameObject DemoSphereDesert;
	public GameObject DemoSphereAlaska;
	public GameObject DemoSphereNYC;
	public Transform HelicoptersParent;
	public GameObject AH_Army;
	public GameObject AH_ArmyCamo1;
	public GameObject AH_ArmyCamo2;
	public GameObject AH_ArmyCamo3;
	public GameObject AH_Desert;
	public GameObject AH_Arctic;
	public GameObject AH_NASA;
	public GameObject AH_MARINES;
	public GameObject AH_MOBILE_Army;
	public GameObject AH_MOBILE_ArmyCamo1;
	public GameObject AH_MOBILE_ArmyCamo2;
	public GameObject AH_MOBILE_ArmyCamo3;
	public GameObject AH_MOBILE_Desert;
	public GameObject AH_MOBILE_Arctic;
	public GameObject AH_MOBILE_NASA;
	public GameObject AH_MOBILE_MARINES;
	public GameObject AH_MOBILE_SIMPLE_Army;
	public GameObject AH_MOBILE_SIMPLE_ArmyCamo1;
	public GameObject AH_MOBILE_SIMPLE_ArmyCamo2;
	public GameObject AH_MOBILE_SIMPLE_ArmyCamo3;
	public GameObject AH_MOBILE_SIMPLE_Desert;
	public GameObject AH_MOBILE_SIMPLE_Arctic;
	public GameObject AH_MOBILE_SIMPLE_NASA;
	public GameObject AH_MOBILE_SIMPLE_MARINES;
	
	
	/// <summary>
	/// Camera rig transforms found in ControlSetup: the camera's parent and grandparent, and the
	/// look target's parent.
	/// </summary>
	private Transform 	LookAtParent;
	private Transform 	Cam;
	private Transform   CamSubParent;
	private Transform   CamParent;
	private GameObject  DemoSphere;
	
	/// <summary>
	/// Helper of the helicopter now shown; Update writes its control fields.
	/// </summary>
	private AH_AnimationHelper HelicopterHelperScript;
	/// <summary>
	/// 24 helpers indexed by variant + platform × 8.
	/// </summary>
	private AH_AnimationHelper[] HelicopterHelperScripts;
	
	/// <summary>
	/// Transform of the shown helicopter, which Update tilts.
	/// </summary>
	private Transform   AH1;
	
	private  float Timetime			= 0;
	private  float PitchModulation	= 0;
	private  float hSliderValue		= 0;
	/// <summary>
	/// Accumulated animation clock that feeds every PingPong curve. It starts at 64 and stops
	/// advancing while camera animation is off.
	/// </summary>
	private  float CamTime			= 0;
	/// <summary>
	/// Zero while camera animation is off, so the continuous rotations below stop as well.
	/// </summary>
	private  float CamDeltaTime		= 0;
	
	private  bool  toggle			= true;
	private  bool  expand			= false;
	private  bool  gunnerWindow		= false;
	private  bool  pilotWindow		= false;
	private  bool  Guns				= false;
	private  bool  CameraRotation	= true;
	/// <summary>
	/// Set by ControlSetup when a reference or component is missing.
	/// </summary>
	private  bool  dontExecute		= false;
	
	/// <summary>
	/// Selected paint variant. It starts at 4, which differs from OldSelection, so the first Update
	/// switches to that variant.
	/// </summary>
	private int		toolbarInt			= 4;
	private	string[] toolbarStrings		= new string[] {"Army", "Army Camo 1","Army Camo 2","Army Camo 3","Desert", "Arctic","NASA","Marines"};
	/// <summary>
	/// The -1 start values force a switch on the first Update.
	/// </summary>
	private int		OldSelection		= -1;

	/// <summary>
	/// Selected platform row. Multiplied by 8, it picks a block of helpers.
	/// </summary>
	private int		toolbar2Int			= 0;
	private	string[] toolbar2Strings 	= new string[] {"Desktop","Mobile Standard","Mobile Bumped Specular"};
	private int		OldPlatform			= -1;
	
	

	
	
	
	void Start(){
		
		ControlSetup();
	}
	
	
	
		
	
	void Update(){
		
	if (!dontExecute){	
		// Runs whenever either toolbar differs from what is currently shown, including on the
		// first frame.
		if (OldSelection != toolbarInt || OldPlatform != toolbar2Int)
				ChangeDemoDomeAndHelicopter(toolbarInt, toolbar2Int);
	  
			// Written every frame, so the GUI state overrides whatever the helper held.
			HelicopterHelperScript.engineOn    = toggle;
			HelicopterHelperScript.targetRPM   =  Mathf.Clamp(hSliderValue,0,1);
			
			if (HelicopterHelperScript.hasRotatableWindows){
				// If a close is still running when the door is toggled open, the helper lets the
				// close flag win. The door therefore finishes closing, and then this line reopens
				// it.
				if(gunnerWindow)
					HelicopterHelperScript.openGunnerWindow    = true;
				else
					HelicopterHelperScript.closeGunnerWindow    = true;

				if(pilotWindow)
					HelicopterHelperScript.openPilotWindow    = true;
				else
					HelicopterHelperScript.closePilotWindow    = true;
			}
		
			
			if (HelicopterHelperScript.hasRotatableGuns){
				if (Guns){
					// PingPong over 2, minus 1, sweeps -1..1. The horizontal sweep repeats every
					// 12.5 s and the vertical one about every 18.2 s. With the toggle off the guns
					// hold their last angle.
					HelicopterHelperScript.gunAngleHorizontally = Mathf.PingPong(Time.time*0.32f,2)  - 1;
					HelicopterHelperScript.gunAngleVertically   = Mathf.PingPong(Time.time*0.22f,2)  - 1;
				}
			}
			
			if (CameraRotation){
					CamTime += Time.deltaTime;
					CamDeltaTime = Time.deltaTime;
				
			}else{
				CamDeltaTime = 0;
			}
			// Tilts the helicopter with X in 2.5..10.5 and Z in -15..15. LookAtParent reuses the
			// same two curves with the axes swapped.
			AH1.localEulerAngles = new Vector3  ( 			 Mathf.SmoothStep(0, 8, Mathf.PingPong(CamTime*(1.78f/8)    , 1))+2.5f,   0,              Mathf.SmoothStep(0, 30, Mathf.PingPong(CamTime*(1.50f/30), 1))-15);
			LookAtParent.localEulerAngles      = new Vector3  ( Mathf.SmoothStep(0, 30, Mathf.PingPong(CamTime*(1.50f/30), 1))-15,  0,              Mathf.SmoothStep(0, 8,   Mathf.PingPong(CamTime*(1.78f/8), 1))+2.5f);
			
			// Selections 6 and 7 share the city sphere and get a wider field of view and a lower
			// height range.
			if (OldSelection != 6 && OldSelection != 7){
		
			// Field of view swings between 15 and 43 degrees.
			DemoCamera.fieldOfView				= Mathf.SmoothStep(0, 28, Mathf.PingPong(CamTime*(0.3f/28), 1))+15;
			LookTarget.localPosition 			= new Vector3( 0, -0.4f, Mathf.SmoothStep(0, 6, Mathf.PingPong(CamTime*(0.4f/6)   , 1))-3 );
			// The rig orbits at 15 degrees per second while camera animation runs.
			CamParent.Rotate					(new Vector3(0, 15 * CamDeltaTime, 0),Space.Self);
			CamParent.localPosition 			= new Vector3( 0, Mathf.SmoothStep(0, 10, Mathf.PingPong(CamTime*(0.33f/10), 1))-2.5f, 0);
			}else{
			DemoCamera.fieldOfView				= Mathf.SmoothStep(0, 28, Mathf.PingPong(CamTime*(0.3f/28), 1))+20;
			LookTarget.localPosition 			= new Vector3( 0, -0.4f, Mathf.SmoothStep(0, 6, Mathf.PingPong(CamTime*(0.4f/6)   , 1))-3 );
			CamParent.Rotate					(new Vector3(0, 15 * CamDeltaTime, 0),Space.Self);
			CamParent.localPosition 			= new Vector3( 0, Mathf.PingPong(CamTime*(0.33f   ), 5)-1.5f, 0);
			CamParent.localPosition 			= new Vector3( 0, Mathf.SmoothStep(0, 5, Mathf.PingPong(CamTime*(0.33f/5), 1))-1.5f, 0);
			}
			// The helicopters turn the opposite way at 10 degrees per second.
			HelicoptersParent.Rotate			(new Vector3(0, CamDeltaTime * (-10),  0));
			// Camera distance eases between 10 and 23.
			CamSubParent.localPosition 			= new Vector3( 0, 0, Mathf.SmoothStep(0, 13, Mathf.PingPong(CamTime*(0.75f/14), 1)) + 10);
			// Aims only after the position is set, so the view points from the new spot.
			CamSubParent.LookAt(LookTarget);
			Cam.localEulerAngles				= new Vector3( 0, 0, Mathf.SmoothStep(0, 30, Mathf.PingPong(CamTime/30, 1)) - 15);
			
			// The backdrop turns at 25 degrees per second, except for selection 6.
			if (OldSelection != 6)
			DemoSphere.transform.Rotate(new Vector3(0, -25 * CamDeltaTime, 0),Space.Self);
			
			}
	}
			

				
	/// <summary>
	/// Nr picks the variant (0-7) and PlatformNr the set (0-2). For example, Desert on "Mobile
	/// Bumped Specular" is 4 + 2 × 8 = 20. Variants 0-3 share one sphere. State is copied to the
	/// new helper before the old one is hidden.
	/// </summary>
	public void ChangeDemoDomeAndHelicopter(int Nr, int PlatformNr){
		// The new sphere may be the same object, which is reactivated below.
		DemoSphere.SetActive(false);
			if (Nr < 4){
				DemoSphere	= DemoSphereVietnam;
			}
			if (Nr   == 4){
				DemoSphere	= DemoSphereDesert;
			}	
			if (Nr   == 5)	{	
				DemoSphere	= DemoSphereAlaska;
			}
			if (Nr   == 6)	{	
				DemoSphere	= DemoSphereNYC;
			}
			if (Nr   == 7)	{	
				DemoSphere	= DemoSphereNYC;
			}
	
			DemoSphere.SetActive(true);
			
			
			HelicopterHelperScripts[Nr + PlatformNr*8].engineOn 			= HelicopterHelperScript.engineOn;
			HelicopterHelperScripts[Nr + PlatformNr*8].targetRPM			= HelicopterHelperScript.targetRPM;
			HelicopterHelperScripts[Nr + PlatformNr*8].currentRPM		= HelicopterHelperScript.currentRPM;
			HelicopterHelperScripts[Nr + PlatformNr*8].gunAngleHorizontally			= HelicopterHelperScript.gunAngleHorizontally;
			HelicopterHelperScripts[Nr + PlatformNr*8].gunAngleVertically			= HelicopterHelperScript.gunAngleVertically;
			HelicopterHelperScripts[Nr + PlatformNr*8].openPilotWindow				= HelicopterHelperScript.openPilotWindow;
			HelicopterHelperScripts[Nr + PlatformNr*8].closePilotWindow				= HelicopterHelperScript.closePilotWindow;
			HelicopterHelperScripts[Nr + PlatformNr*8].openGunnerWindow				= HelicopterHelperScript.openGunnerWindow;
			HelicopterHelperScripts[Nr + PlatformNr*8].closeGunnerWindow				= HelicopterHelperScript.closeGunnerWindow;
			
			// Hides the old helicopter and shows the new one, so one helicopter is visible at a
			// time.
			HelicopterHelperScript.gameObject.SetActive(false);	
			HelicopterHelperScript		= HelicopterHelperScripts[Nr + PlatformNr*8];
			HelicopterHelperScript.gameObject.SetActive(true);
			
			// Later tilting in Update applies to the newly shown model.
			AH1	 	= HelicopterHelperScript.GetComponent<Transform>();
			
			OldSelection	        = Nr;
			OldPlatform				= PlatformNr;
	}


	
	
	
	
	
	


void OnGUI(){
	
	if (!dontExecute){
		
			// The rest of the panel is drawn only while this toggle is on.
			expand		= GUI.Toggle(new Rect(25, 10, 100, 15),  expand, " Expand GUI");
		
		if (expand){
	
			toolbar2Int   			= GUI.Toolbar(new Rect (25, 35, 800, 20), toolbar2Int, toolbar2Strings);
			toolbarInt				= GUI.Toolbar(new Rect (25, 65, 800, 20), toolbarInt, toolbarStrings);
		
		
			CameraRotation		= GUI.Toggle(new Rect(25, 100, 170, 25), CameraRotation, " Camera Animation");
			
			toggle				= GUI.Toggle(new Rect( 25,  130,  60, 20 ),  toggle, " Engine");
			// While the engine is off the slider is hidden but keeps its value.
			if (toggle)
				hSliderValue	= GUI.HorizontalSlider( new Rect( 100,  135, 100, 30 ),  hSliderValue,  0,  1 );
		
			// These toggles follow the active helper's flags, which its own ControlSetup may have
			// cleared.
			if (HelicopterHelperScript.hasRotatableWindows){
				pilotWindow		=  GUI.Toggle(new Rect(25, 170, 100, 25), pilotWindow, " Pilot Door");
				gunnerWindow	=  GUI.Toggle(new Rect(25, 200, 100, 25), gunnerWindow, " Gunner Door");
			}
			if (HelicopterHelperScript.hasRotatableGuns)
				Guns				=  GUI.Toggle(new Rect(25, 230, 150, 25), Guns, " Auto-Rotate Guns");
		}
	
	}
	
	
	}
	

	
	
	
	
	public void ControlSetup(){
		
		// Every one of these references is required; if any is unset, the demo stops.
		if (AH_Army && AH_ArmyCamo1 && AH_ArmyCamo2 && AH_ArmyCamo3 && AH_Desert && AH_Arctic && AH_NASA && AH_MARINES && AH_MOBILE_Army && AH_MOBILE_ArmyCamo1 && AH_MOBILE_ArmyCamo2 && AH_MOBILE_ArmyCamo3 && AH_MOBILE_Desert && AH_MOBILE_Arctic && AH_MOBILE_NASA && AH_MOBILE_MARINES && AH_MOBILE_SIMPLE_Army && AH_MOBILE_SIMPLE_ArmyCamo1 && AH_MOBILE_SIMPLE_ArmyCamo2 && AH_MOBILE_SIMPLE_ArmyCamo3 && AH_MOBILE_SIMPLE_Desert && AH_MOBILE_SIMPLE_Arctic && AH_MOBILE_SIMPLE_NASA && AH_MOBILE_SIMPLE_MARINES && DemoCamera && LookTarget && HelicoptersParent && DemoSphereVietnam && DemoSphereAlaska && DemoSphereDesert && DemoSphereNYC){
			hSliderValue		= 0.845f;
			DemoSphere			= DemoSphereVietnam;
			
			// The order must match both toolbars, since ChangeDemoDomeAndHelicopter indexes with
			// Nr + PlatformNr × 8.
			HelicopterHelperScripts				= new AH_AnimationHelper[24];
	
			HelicopterHelperScripts[0] = (AH_AnimationHelper) AH_Army.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[1] = (AH_AnimationHelper) AH_ArmyCamo1.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[2] = (AH_AnimationHelper) AH_ArmyCamo2.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[3] = (AH_AnimationHelper) AH_ArmyCamo3.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[4] = (AH_AnimationHelper) AH_Desert.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[5] = (AH_AnimationHelper) AH_Arctic.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[6] = (AH_AnimationHelper) AH_NASA.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[7] = (AH_AnimationHelper) AH_MARINES.GetComponent(typeof(AH_AnimationHelper));

			HelicopterHelperScripts[8] = (AH_AnimationHelper) AH_MOBILE_Army.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[9] = (AH_AnimationHelper) AH_MOBILE_ArmyCamo1.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[10] =(AH_AnimationHelper) AH_MOBILE_ArmyCamo2.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[11] =(AH_AnimationHelper) AH_MOBILE_ArmyCamo3.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[12] =(AH_AnimationHelper) AH_MOBILE_Desert.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[13] =(AH_AnimationHelper) AH_MOBILE_Arctic.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[14] =(AH_AnimationHelper) AH_MOBILE_NASA.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[15] =(AH_AnimationHelper) AH_MOBILE_MARINES.GetComponent(typeof(AH_AnimationHelper));
	
			HelicopterHelperScripts[16] = (AH_AnimationHelper) AH_MOBILE_SIMPLE_Army.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[17] = (AH_AnimationHelper) AH_MOBILE_SIMPLE_ArmyCamo1.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[18] = (AH_AnimationHelper) AH_MOBILE_SIMPLE_ArmyCamo2.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[19] = (AH_AnimationHelper) AH_MOBILE_SIMPLE_ArmyCamo3.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[20] = (AH_AnimationHelper) AH_MOBILE_SIMPLE_Desert.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[21] = (AH_AnimationHelper) AH_MOBILE_SIMPLE_Arctic.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[22] = (AH_AnimationHelper) AH_MOBILE_SIMPLE_NASA.GetComponent(typeof(AH_AnimationHelper));
			HelicopterHelperScripts[23] = (AH_AnimationHelper) AH_MOBILE_SIMPLE_MARINES.GetComponent(typeof(AH_AnimationHelper));
	
	
			// Any helicopter without the helper component disables the demo. Acceleration is
			// turned on so the rotors ramp and spin down.
			for (int i=0;i<24;i++){
				if (HelicopterHelperScripts[i] == null)
					dontExecute = true;
				else
					HelicopterHelperScripts[i].useAcceleration = true;
			}
			
			
			if (dontExecute == true){
				Debug.Log("Can't execute Attack Helicopter demo - please attach and setup the script AH_AnimationHelper.js to each of the Demo Helicopters");
			}else{
				
			// Helper 0 starts active, though toolbarInt 4 makes the first Update switch away from
			// it.
			HelicopterHelperScript				= HelicopterHelperScripts[0];
	
			AH1	 	= HelicopterHelperScript.GetComponent<Transform>();
			
			HelicopterHelperScript.useAcceleration = true;
			HelicopterHelperScript.engineOn = true;
			
			
			// The camera must have a parent and a grandparent, and the look target a parent, or
			// these lookups fail.
			Cam 				= DemoCamera.transform;
			CamSubParent		= Cam.parent;
			CamParent			= CamSubParent.parent;
			LookAtParent		= LookTarget.parent;
			
			// Starting at 64 begins the camera curves partway through their cycles.
			CamTime				= 64;
			hSliderValue		= 0.845f;
			DemoSphere			= DemoSphereVietnam;
			
			}
		}else{
			Debug.Log("Can't execute Attack Helicopter demo - please manually set all required references in the inspector");
		
			dontExecute         = true;
		}
	}
	
	
}
