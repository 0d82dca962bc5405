// Stand-in for UnityEngine.Sprite (Unity engine): a blank placeholder image.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}
}
