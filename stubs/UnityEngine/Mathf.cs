// Plain stand-in for the Unity engine, written from this project's calls: maths, time and the log.
using System;

namespace UnityEngine{

	public static class Mathf{
		public static float Clamp(float value, float min, float max){
			return value < min ? min : value > max ? max : value;
		}

		// Goes from 0 up to length and back down, over and over.
		public static float PingPong(float t, float length){
			t -= MathF.Floor(t / (length * 2)) * length * 2;
			return length - Math.Abs(t - length);
		}

		// Eases from one value to the other as t runs 0..1.
		public static float SmoothStep(float from, float to, float t){
			t = Clamp(t, 0, 1);
			t = -2 * t * t * t + 3 * t * t;
			return to * t + from * (1 - t);
		}
	}


	public static class Time{
		public static float	deltaTime	{ get; internal set; }
		public static float	time		{ get; internal set; }
	}


	public static class Debug{
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}
}
