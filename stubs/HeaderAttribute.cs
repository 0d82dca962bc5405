// Stand-in for UnityEngine.HeaderAttribute (Unity engine): an inspector heading.
namespace UnityEngine
{
	public class HeaderAttribute : System.Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}
}
