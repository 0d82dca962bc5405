// Stand-in for UnityEngine.UI.Scrollbar (Unity UI): keeps its value.
namespace UnityEngine.UI
{
	public class Scrollbar : Behaviour
	{
		public float value;
	}
}
