// Stand-in for the UnityExtensions namespace, imported by the DI initializers with no member used.
namespace UnityExtensions
{
	public static class UnityExtensionsNamespace
	{
	}
}
