// Stand-in for the Facebook SDK's Facebook.MiniJSON namespace: LevelParser only names it in its usings.
namespace Facebook.MiniJSON
{
	class MiniJSON
	{
	}
}
