// Stand-in for the HighlightingSystem namespace, imported with no member used.
namespace HighlightingSystem
{
	public static class HighlightingSystemNamespace
	{
	}
}
