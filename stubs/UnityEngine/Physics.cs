// Stand-in for the Unity 4 engine (UnityEngine): physics state without collision detection (mass 1). Rigidbody keeps a
// velocity that StandIn.Frame integrates; contacts are reported by the host (StandIn.Collision / Trigger).
namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }

		public void AddForce(float x, float y, float z, ForceMode mode)
		{
			Vector3 f = new Vector3(x, y, z);
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration) f = f * Time.fixedDeltaTime;
			velocity = velocity + f;
		}

		// Kinematic bodies are moved by the scripts only.
		internal void Integrate(float dt)
		{
			if (isKinematic) return;
			if (useGravity) velocity = velocity + Physics.gravity * dt;
			transform.position = transform.position + velocity * dt;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Vector3 relativeVelocity { get; internal set; }
	}

	public struct LayerMask
	{
		internal static string[] names = new string[0];

		public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }
		public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
	}
}
