// Stand-in for the Facebook SDK's Facebook.Unity namespace: LevelParser only names it in its usings.
namespace Facebook.Unity
{
	class Unity
	{
	}
}
