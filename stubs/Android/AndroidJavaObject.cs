// Stand-in for UnityEngine.AndroidJavaObject: there is no Java side here, so calls do nothing.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public void Call(string methodName, params object[] args)
		{
		}
	}
}
