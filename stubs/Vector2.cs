// Stand-in for UnityEngine.Vector2 (Unity engine), with Unity's conversions to and from Vector3.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude { get { return System.MathF.Sqrt (x * x + y * y); } }

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		public override string ToString ()
		{
			return "(" + x.ToString ("F2") + ", " + y.ToString ("F2") + ")";
		}
	}
}
