// Stand-in for UnityEngine.Renderer (Unity engine): keeps its material; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Behaviour
	{
		Material ownMaterial;

		/// <summary>This renderer's own material instance.</summary>
		public Material material { get { return ownMaterial = ownMaterial ?? new Material (); } set { ownMaterial = value; } }
	}
}
