// Plain stand-in for the Unity engine, written from this project's calls: positions and rotations.
using System;
using Numerics = System.Numerics;

namespace UnityEngine{

	public enum Space{ Self }


	public struct Vector3{
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString(){
			return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
		}
	}


	public class Transform : Component{
		public Vector3		localPosition;
		public Transform	parent;
		private Vector3		euler;

		// Kept within 0..360, as the engine reports them.
		public Vector3 localEulerAngles{
			get { return euler; }
			set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		// Applied in Z, X, Y order, each parent's rotation on top of its child's.
		private Numerics.Quaternion rotation{
			get{
				Numerics.Quaternion local = Numerics.Quaternion.CreateFromYawPitchRoll(Radians(euler.y), Radians(euler.x), Radians(euler.z));
				return parent ? parent.rotation * local : local;
			}
		}

		public Vector3 position{
			get{
				if (!parent)
					return localPosition;
				// Unity's position also applies each parent's scale; this stub has no scale.
				Numerics.Vector3 offset	= Numerics.Vector3.Transform(new Numerics.Vector3(localPosition.x, localPosition.y, localPosition.z), parent.rotation);
				Vector3 origin			= parent.position;
				return new Vector3(origin.x + offset.X, origin.y + offset.Y, origin.z + offset.Z);
			}
		}

		public void Rotate(Vector3 eulers){
			Rotate(eulers, Space.Self);
		}

		public void Rotate(Vector3 eulers, Space relativeTo){
			// This stub adds the angles to the stored Euler angles. Unity instead multiplies the
			// current rotation by the new one, and the two agree only when all turning is about
			// one axis.
			localEulerAngles = new Vector3(euler.x + eulers.x, euler.y + eulers.y, euler.z + eulers.z);
		}

		// Points +Z at the target, with no roll.
		public void LookAt(Transform target){
			Vector3 from	= position;
			Vector3 to		= target.position;
			Numerics.Vector3 direction = new Numerics.Vector3(to.x - from.x, to.y - from.y, to.z - from.z);
			if (parent)
				direction = Numerics.Vector3.Transform(direction, Numerics.Quaternion.Conjugate(parent.rotation));
			float pitch	= (float) Math.Atan2(-direction.Y, Math.Sqrt(direction.X * direction.X + direction.Z * direction.Z));
			float yaw	= (float) Math.Atan2(direction.X, direction.Z);
			localEulerAngles = new Vector3(pitch * 180 / MathF.PI, yaw * 180 / MathF.PI, 0);
		}

		private static float Radians(float degrees){
			return degrees * MathF.PI / 180;
		}

		private static float Wrap(float degrees){
			degrees %= 360;
			if (degrees < 0)
				degrees += 360;
			return degrees == 0 ? 0 : degrees;
		}
	}
}
