// Plain stand-in for the Unity engine's player loop, which the example and the tests call in its place.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine{

	public static class Engine{

		// Posts a mouse click at a screen point (origin top left) for the next frame's panel.
		public static void Click(float x, float y){
			GUI.click = (x, y);
		}

		// Awake, Start, Update, then OnGUI on the behaviours active at the frame's start.
		public static void Frame(float deltaTime){
			Time.deltaTime	= deltaTime;
			Time.time		+= deltaTime;
			List<MonoBehaviour> live = GameObject.all.Where(o => o.activeSelf).SelectMany(o => o.behaviours).ToList();
			// Each step reaches only those still active, as one may switch another off.
			void Each(Action<MonoBehaviour> step){
				foreach (MonoBehaviour behaviour in live)
					if (behaviour.gameObject.activeSelf)
						step(behaviour);
			}
			Each(behaviour => behaviour.Wake());
			Each(behaviour => {
				if (!behaviour.started){
					behaviour.started = true;
					behaviour.Send("Start");
				}
			});
			Each(behaviour => behaviour.Send("Update"));
			GUI.drawn.Clear();
			Each(behaviour => behaviour.Send("OnGUI"));
			GUI.click = null;
		}

		// Drops every object and starts the clock again, for a new scene.
		public static void Reset(){
			GameObject.all.Clear();
			Time.time = 0;
		}
	}
}
