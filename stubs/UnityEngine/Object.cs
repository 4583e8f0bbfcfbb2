// Plain stand-in for the Unity engine, written from this project's calls: objects, components, behaviours.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine{

	public class Object{
		public virtual string	name	{ get; set; }

		// False for null, as the scripts test references with if (!x).
		public static implicit operator bool(Object o){
			return !ReferenceEquals(o, null);
		}
	}


	public class Component : Object{
		public GameObject	gameObject	{ get; internal set; }
		public Transform	transform	{ get { return gameObject.transform; } }

		public override string name{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component{
			return (T) gameObject.GetComponent(typeof(T));
		}
	}


	public class MonoBehaviour : Component{
		internal bool	awoken;
		internal bool	started;

		internal void Wake(){
			if (!awoken){
				awoken = true;
				Send("Awake");
			}
		}

		// Messages are the script's own methods, private ones too, found by name.
		internal void Send(string message){
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}


	public class GameObject : Object{
		internal static readonly List<GameObject> all = new List<GameObject>();
		private readonly List<Component> components = new List<Component>();

		public bool			activeSelf	{ get; private set; }
		public Transform	transform	{ get; private set; }

		public GameObject(string name){
			this.name	= name;
			activeSelf	= true;
			transform	= AddComponent<Transform>();
			all.Add(this);
		}

		internal IEnumerable<MonoBehaviour> behaviours{
			get { return components.OfType<MonoBehaviour>(); }
		}

		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type){
			return components.Find(type.IsInstanceOfType);
		}

		// Switching an object on wakes its behaviours at once; they update from the next frame.
		public void SetActive(bool value){
			bool wake	= value && !activeSelf;
			activeSelf	= value;
			if (wake)
				foreach (MonoBehaviour behaviour in behaviours)
					behaviour.Wake();
		}
	}
}
