// Stand-in for UnityDI's IDependent: OnInjected runs after all [Dependency] properties are set.
namespace UnityDI
{
	public interface IDependent
	{
		void OnInjected();
	}
}
