// Stand-in for the Facebook SDK's namespaces: LevelParser only names them in its usings and calls nothing in them.
namespace Facebook
{
	class Facebook
	{
	}
}
