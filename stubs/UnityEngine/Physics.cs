// Stand-in for the Unity engine's physics (not the engine): colliders, bodies and joints hold their
// values; nothing is simulated. Contacts come from the typed commands enter, exit, sweep and hit.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class WheelCollider : Collider
	{
		// The wheel touches the ground right below itself.
		public bool GetGroundHit(out WheelHit hit)
		{
			Vector3 p = transform.position;
			hit = new WheelHit { point = new Vector3(p.x, 0, p.z) };
			return true;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class Rigidbody : Component
	{
		public float drag;
	}

	public class CharacterJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}
}
