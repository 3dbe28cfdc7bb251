// Stand-in for the SimpleJSON parser: the game only names its namespace in a using line, so this
// empty type just makes the namespace exist.
namespace SimpleJSON
{
	internal static class Namespace { }
}
