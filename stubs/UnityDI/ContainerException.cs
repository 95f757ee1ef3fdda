// Stand-in for UnityDI's ContainerException: thrown for what is not registered or cannot be resolved.
using System;

namespace UnityDI
{
	public class ContainerException : Exception
	{
		public ContainerException(string message) : base(message)
		{
		}

		public ContainerException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
