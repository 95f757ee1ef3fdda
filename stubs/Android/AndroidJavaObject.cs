// Stand-in for UnityEngine.AndroidJavaObject: there is no Java side here, so each call is logged with its class and arguments.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		private readonly string _className;

		public AndroidJavaObject(string className, params object[] args)
		{
			_className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("Java call " + _className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
}
