/*
 * Animates one helicopter model every frame: it spins the rotors and drives engine audio and
 * exhaust particles from a normalized RPM, swings two windows between closed and open, and aims a
 * gun pod and guns. Awake sets the rates and calls ControlSetup, which switches off any feature
 * whose transforms are unassigned. Update then runs only the enabled parts. Other code steers the
 * model by writing the public fields (engineOn, targetRPM, the open and close flags, the gun
 * angles) rather than by calling methods. Values stay on 0..1 or -1..1 scales until they are
 * turned into degrees.
 */
using UnityEngine;

    [System.Serializable]
    public class AH_AnimationHelper : MonoBehaviour{
	
	public bool		 isMobileModel;
	public bool		 hasRotatableGuns;
	public bool		 hasRotatableWindows;
	
	public  Transform    mainRotor;
	public  Transform    tailRotor;

	public  Transform    gunPod;
	public  Transform    guns;

	public  Transform	 pilotWindow;
	public  Transform	 gunnerWindow;
	
	public  AudioSource  helicopterSound;
	public  ParticleSystem exhaustParticles;

	/// <summary>
	/// Requested throttle in 0..1. HelicopterRotor maps it onto 0.3..1 before use.
	/// </summary>
	public  float        targetRPM		= 0;
	public  bool         engineOn		= false;
	public  bool         useAcceleration    = false; 

	/// <summary>
	/// Normalized rotor speed that is actually applied. With acceleration on it ramps toward the
	/// target; without it, it jumps straight there.
	/// </summary>
	public  float        currentRPM     = 0;
	
	/// <summary>
	/// Opening fraction of each window, from 0 (closed) to 1 (open).
	/// </summary>
	public float 	gunnerWindowAngle = 0.0f;
	public float 	pilotWindowAngle  = 0.0f;
		
	/// <summary>
	/// One-shot requests: HelicopterWindows clears each flag once its angle reaches the end stop.
	/// </summary>
	public bool  openPilotWindow  = false;
	public bool  closePilotWindow = false;
		
	public bool  openGunnerWindow  = false;
	public bool  closeGunnerWindow = false;
	
	/// <summary>
	/// Normalized gun aim, clamped to -1..1 by HelicopterGuns on each call.
	/// </summary>
	public  float		 gunAngleHorizontally      = 0;
	public  float		 gunAngleVertically        = 0;
	
	
	private bool	disableAudio				= false;
	private bool	disableParticles			= false;
	private float	clampedRPM					= 0.0f;
	private float	accelerationRate			= 0.0f;
	/// <summary>
	/// Volume read from the AudioSource in ControlSetup; it caps the RPM-scaled volume.
	/// </summary>
	private float	initialVolume				= 0;
	private float	WindowAccelerationRate		= 0;
	private bool	hasRotors					= false;
	
	private bool	dontExecute					= false;
	
	
	/// <summary>
	/// The rates are set before ControlSetup so every feature is checked before the first Update.
	/// </summary>
	void Awake(){
		accelerationRate 			= 0.2f;
		WindowAccelerationRate		= 3.0f;
		ControlSetup();
		

	}
	

	
	
	void Update(){
			
			if (hasRotors)
				HelicopterRotor();
			if (hasRotatableWindows)
				HelicopterWindows();
			if (hasRotatableGuns)
				HelicopterGuns();
	}
	
	
	
	public void HelicopterRotor(){
		
		// After engine-off the rotor keeps turning while RPM remains and acceleration is on, so it
		// spins down instead of halting.
		if (engineOn || (currentRPM > 0 && useAcceleration  )){
			
			// targetRPM 0 gives 0.3 (idle), 0.5 gives 0.65 and 1 gives 1. Values outside 0..1
			// clamp to 0.3..1.
			clampedRPM = Mathf.Clamp(( targetRPM*0.7f + 0.3f ),0.3f,1);

			if (useAcceleration){
				if (engineOn){
					if (currentRPM <= clampedRPM){
						// Climbs at 0.2 per second and stops at the target, so going from 0 to 1
						// takes 5 s.
						currentRPM = Mathf.Clamp(currentRPM + (accelerationRate*Time.deltaTime),0,clampedRPM);
					}else{
						currentRPM = Mathf.Clamp(currentRPM - (accelerationRate*Time.deltaTime),0,1);
					}
				}else{
					currentRPM = Mathf.Clamp(currentRPM - (accelerationRate*Time.deltaTime),0,1);
				}
			}else{
				currentRPM = clampedRPM;
			}
			// At full RPM the main rotor turns 1460 degrees per second. Mobile models spin the
			// tail rotor about X instead of Z.
			mainRotor.Rotate(new Vector3(0, -1460f * currentRPM * Time.deltaTime, 0),Space.Self);
			if (!isMobileModel)
				tailRotor.Rotate(new Vector3(0, 0, 1460f * currentRPM * Time.deltaTime),Space.Self);
			else
				tailRotor.Rotate(new Vector3(1460f * currentRPM * Time.deltaTime, 0, 0),Space.Self);
				
			
			
			if (!disableAudio){
				if (!helicopterSound.isPlaying)
					helicopterSound.Play();
				
				// Pitch runs from 0.1 at standstill to 1.1 at full RPM.
				helicopterSound.pitch  = 0.1f+  currentRPM;
				// Volume reaches initialVolume at about RPM 0.3 (0.3 × 3.333 ≈ 1) and fades
				// linearly below that.
				helicopterSound.volume = Mathf.Clamp(( initialVolume * Mathf.Clamp((currentRPM*3.333f),0,1)), 0, initialVolume);
			}
			
			if (!disableParticles){
				if (exhaustParticles.isStopped)
					exhaustParticles.Play();
				
				// At RPM 0.65 this gives a start speed of 2.6 and at most 65 particles.
				exhaustParticles.startSpeed  = 4  *currentRPM;
				exhaustParticles.maxParticles  = (int)(100  *currentRPM);
			}
			
		}else{
			
			// Reached when the engine is off and there is either no RPM left or no acceleration.
			if (!disableParticles){
				if (exhaustParticles.isPlaying)
					exhaustParticles.Stop();
			}
			if (!disableAudio){
				helicopterSound.Stop();
			}
		}
	}
	
	
	
	
	public void HelicopterWindows(){
		
		// When both flags are set, closing wins.
		if (openPilotWindow && closePilotWindow){
				openPilotWindow = false;
		}
		
		if (openGunnerWindow && closeGunnerWindow){
				openGunnerWindow = false;
		}
		
		if (openPilotWindow){
			if (pilotWindowAngle < 1){
					// At 3 per second a full open or close takes about a third of a second.
					pilotWindowAngle = pilotWindowAngle + (Time.deltaTime * WindowAccelerationRate);
				if (pilotWindowAngle > 1){
					pilotWindowAngle = 1;
					openPilotWindow  = false;
				}	
			}else{
				openPilotWindow = false;
			}
		}
		
		if (closePilotWindow){
			if (pilotWindowAngle > 0){
					pilotWindowAngle = pilotWindowAngle - (Time.deltaTime * WindowAccelerationRate);
				if (pilotWindowAngle < 0){
					pilotWindowAngle = 0;
					closePilotWindow = false;
				}	
			}else{
				closePilotWindow  = false;
			}
		}

		if (openGunnerWindow){
			if (gunnerWindowAngle < 1){
					gunnerWindowAngle = gunnerWindowAngle + (Time.deltaTime * WindowAccelerationRate);
				
				if (gunnerWindowAngle > 1){
					gunnerWindowAngle = 1;
					openGunnerWindow  = false;
				}	
			}else{
				openGunnerWindow = false;
			}
		}
		
		if (closeGunnerWindow){
			if (gunnerWindowAngle > 0){
					gunnerWindowAngle = gunnerWindowAngle - (Time.deltaTime * WindowAccelerationRate);
				if (gunnerWindowAngle < 0){
					gunnerWindowAngle = 0;
					closeGunnerWindow = false;
				}	
			}else{
				closeGunnerWindow  = false;
			}
		}
		
		// The pilot window turns up to 100 degrees about Z and the gunner window up to 60 degrees
		// the opposite way. X holds a fixed tilt for each hinge.
		pilotWindow.transform.localEulerAngles		 = new Vector3( 7.6768f,  0,  Mathf.Clamp(pilotWindowAngle,0,1)*100);
		gunnerWindow.transform.localEulerAngles      = new Vector3( 45.7234f, 0, -Mathf.Clamp(gunnerWindowAngle,0,1)*60);

	}
	
	
	

	public void HelicopterGuns(){
		gunAngleHorizontally = Mathf.Clamp(gunAngleHorizontally,-1,1);
		gunAngleVertically   = Mathf.Clamp(gunAngleVertically,  -1,1);
		
		// Horizontal -1 gives -25 degrees, 0 gives 90 and 1 gives 205. Vertical maps -1..1 onto
		// -15..15 degrees.
		gunPod.localEulerAngles		= new Vector3( 0, ( 230*((gunAngleHorizontally+1)*0.5f) -25),0);
		guns.localEulerAngles     	= new Vector3(0, 0, (30*((gunAngleVertically+1)*0.5f)-15));
			
	}
	
	
	
	
	/// <summary>
	/// Rotors need both rotor transforms. Guns and windows each need both of their transforms, or
	/// their flag is cleared. A missing sound or particle system silently disables that effect.
	/// </summary>
	public void ControlSetup(){
		
		hasRotors   = true;
		
		if (!mainRotor){
			hasRotors=false;
			Debug.Log("AH-1: "+name+ " – won't rotate rotors – manually attach the transform of the Main Rotor in the Inspector.");
		}
		
		if (!tailRotor){
			hasRotors = false;
			Debug.Log("AH-1: "+name+ " –  won't rotate rotors – manually attach the transform of the Tail Rotor in the Inspector.");
		}
		
		if (!gunPod && hasRotatableGuns){
			hasRotatableGuns=false;
			Debug.Log("AH-1: "+name+ " –  won't rotate guns – manually attach the transform of the Gun Pod in the Inspector.");
		}
		
		if (!guns && hasRotatableGuns){
			hasRotatableGuns=false;
			Debug.Log("AH-1: "+name+ " –  won't rotate guns – manually attach the transform of the Guns in the Inspector.");
		}
		
		if (!pilotWindow && hasRotatableWindows){
			hasRotatableWindows=false;
			Debug.Log("AH-1: "+name+ " –  won't rotate Pilot Window – manually attach the transform of the Pilot Window Parent in the Inspector.");
		}
		
		if (!gunnerWindow && hasRotatableWindows){
			hasRotatableWindows=false;
			Debug.Log("AH-1: "+name+ " –  won't rotate Gunner Window – manually attach the transform of the Gunner Window Parent in the Inspector.");
		}
		
		if (!exhaustParticles){
			disableParticles = true;
			
		}
		
		if (!helicopterSound){
			disableAudio = true;
		}else{
			initialVolume = helicopterSound.volume;
		}


	}
	
	
}
