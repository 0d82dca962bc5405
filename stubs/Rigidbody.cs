// Stand-in for UnityEngine.Rigidbody (Unity engine): keeps a body's state; forces change its velocity as
// Unity's docs define them, and nothing moves by itself (no physics simulation here).
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1;
		public bool isKinematic;

		/// <summary>Force acts over one fixed step of 0.02 s, Impulse at once; both divided by the mass. A kinematic body takes none.</summary>
		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (!isKinematic) {
				velocity += force / mass * (mode == ForceMode.Force ? 0.02f : 1);
			}
		}

		/// <summary>A force falling off linearly to 0 at the radius, pushing away from the centre lowered by the upwards modifier.</summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			float distance = Vector3.Distance (transform.position, explosionPosition);
			if (distance > explosionRadius) {
				return;
			}
			Vector3 direction = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
			direction.Normalize ();
			AddForce (direction * explosionForce * (1 - distance / explosionRadius));
		}
	}
}
