// Stand-in for the InControl input library: the game only names its namespace in a using line,
// so this empty type just makes the namespace exist.
namespace InControl
{
	internal static class Namespace { }
}
