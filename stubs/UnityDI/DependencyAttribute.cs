// Stand-in for UnityDI's [Dependency]: marks a property that Container fills, optionally under a name.
using System;

namespace UnityDI
{
	[AttributeUsage(AttributeTargets.Property)]
	public class DependencyAttribute : Attribute
	{
		public string Name { get; private set; }

		public DependencyAttribute()
		{
		}

		public DependencyAttribute(string name)
		{
			Name = name;
		}
	}
}
