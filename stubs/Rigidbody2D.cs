// Stand-in for UnityEngine.Rigidbody2D (Unity engine): keeps a 2D body's state; forces change its velocity as
// Unity's docs define them, and nothing moves by itself (no physics simulation here).
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float mass = 1;
		public RigidbodyType2D bodyType;

		public bool isKinematic {
			get { return bodyType == RigidbodyType2D.Kinematic; }
			set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		}

		/// <summary>Force acts over one fixed step of 0.02 s, Impulse at once; both divided by the mass. Only a dynamic body takes them.</summary>
		public void AddForce (Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			if (bodyType == RigidbodyType2D.Dynamic) {
				Vector3 change = (Vector3)force / mass * (mode == ForceMode2D.Force ? 0.02f : 1);
				velocity = (Vector3)velocity + change;
			}
		}
	}
}
