// Plain stand-in for the Unity engine, written from this project's calls: the immediate-mode panel.
// Nothing is drawn; a posted mouse click moves the control under it, and each call records what it shows.
using System;
using System.Collections.Generic;

namespace UnityEngine{

	public struct Rect{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height){
			this.x		= x;
			this.y		= y;
			this.width	= width;
			this.height	= height;
		}
	}


	public static class GUI{
		// Each control's label and value, as drawn in the last frame.
		public static readonly List<string> drawn = new List<string>();
		internal static (float x, float y)? click;

		// The control under the click takes it; x is the click's offset from the control's left edge.
		private static bool Clicked(Rect position, out float x){
			x = 0;
			if (click == null)
				return false;
			(float cx, float cy) = click.Value;
			if (cx < position.x || cx >= position.x + position.width || cy < position.y || cy >= position.y + position.height)
				return false;
			click	= null;
			x		= cx - position.x;
			return true;
		}

		public static bool Toggle(Rect position, bool value, string text){
			if (Clicked(position, out _))
				value = !value;
			drawn.Add(text.Trim() + ": " + value);
			return value;
		}

		// The buttons share the width equally.
		public static int Toolbar(Rect position, int selected, string[] texts){
			if (Clicked(position, out float x))
				selected = (int)(x / (position.width / texts.Length));
			drawn.Add(string.Join(" | ", texts) + ": " + texts[selected]);
			return selected;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue){
			if (Clicked(position, out float x))
				value = leftValue + (rightValue - leftValue) * x / position.width;
			drawn.Add("Slider: " + value);
			return value;
		}
	}
}
