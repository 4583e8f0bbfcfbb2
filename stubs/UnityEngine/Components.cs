// Plain stand-in for the Unity engine, written from this project's calls: camera, sound and particles.
// There is no screen or sound device, so these keep their state only.
namespace UnityEngine{

	public class Camera : Component{
		public float	fieldOfView	= 60;
	}


	public class AudioSource : Component{
		public float	pitch		= 1;
		public float	volume		= 1;
		public bool		isPlaying	{ get; private set; }

		public void Play(){
			isPlaying = true;
		}

		public void Stop(){
			isPlaying = false;
		}
	}


	public class ParticleSystem : Component{
		public float	startSpeed		= 5;
		public int		maxParticles	= 1000;
		public bool		isPlaying		{ get; private set; }
		public bool		isStopped		{ get { return !isPlaying; } }

		public void Play(){
			isPlaying = true;
		}

		public void Stop(){
			isPlaying = false;
		}
	}
}
