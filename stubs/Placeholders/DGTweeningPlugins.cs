// Stand-in for the DG.Tweening.Plugins namespace, imported with no member used.
namespace DG.Tweening.Plugins
{
	public static class DGTweeningPlugins
	{
	}
}
