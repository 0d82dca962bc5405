// Stand-in for UnityEngine.Texture (Unity engine): a blank placeholder image.
namespace UnityEngine
{
	public class Texture : Object
	{
	}
}
