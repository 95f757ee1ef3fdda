// Stand-in for the UnityDI container: types, singletons and scene objects by (type, name); [Dependency] property injection.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace UnityDI
{
	public class Container
	{
		private class Registration
		{
			public Type Type;
			public bool Singleton;
			public object Instance;
			public string Path;
		}

		private readonly Dictionary<(Type, string), Registration> _registrations = new Dictionary<(Type, string), Registration>();

		public void RegisterType<T>()
		{
			RegisterType<T, T>();
		}

		public void RegisterType<TBase, T>() where T : TBase
		{
			_registrations[(typeof(TBase), null)] = new Registration { Type = typeof(T) };
		}

		public void RegisterSingleton<T>()
		{
			RegisterSingleton<T, T>();
		}

		public void RegisterSingleton<TBase, T>() where T : TBase
		{
			_registrations[(typeof(TBase), null)] = new Registration { Type = typeof(T), Singleton = true };
		}

		/// <summary>
		/// Only the path is kept: the object is looked up on each Resolve, since scenes change.
		/// </summary>
		public void RegisterSceneObject<T>(string path, string name = null)
		{
			_registrations[(typeof(T), name)] = new Registration { Type = typeof(T), Path = path };
		}

		public T Resolve<T>(string name = null)
		{
			return (T) Resolve(typeof(T), name);
		}

		public object Resolve(Type type, string name = null)
		{
			Registration registration;
			if (!_registrations.TryGetValue((type, name), out registration))
			{
				throw new ContainerException("Type " + type.FullName + (name != null ? " named '" + name + "'" : "") + " is not registered");
			}
			if (registration.Path != null)
			{
				return FindSceneObject(type, registration.Path);
			}
			if (!registration.Singleton)
			{
				object created = Create(registration.Type);
				BuildUp(created);
				return created;
			}
			if (registration.Instance == null)
			{
				// Cached before injection, so a cycle or a Resolve from OnInjected gets this instance.
				registration.Instance = Create(registration.Type);
				try
				{
					BuildUp(registration.Instance);
				}
				catch
				{
					registration.Instance = null;
					throw;
				}
			}
			return registration.Instance;
		}

		/// <summary>
		/// Sets every public [Dependency] property (inherited ones too), then calls OnInjected.
		/// </summary>
		public void BuildUp(object obj)
		{
			foreach (PropertyInfo property in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				var attribute = (DependencyAttribute) Attribute.GetCustomAttribute(property, typeof(DependencyAttribute), true);
				MethodInfo setter = property.GetSetMethod();
				if (attribute == null || setter == null)
				{
					continue;
				}
				object value;
				try
				{
					value = Resolve(property.PropertyType, attribute.Name);
				}
				catch (ContainerException e)
				{
					throw new ContainerException("Can't resolve property " + property.Name + " of " + obj.GetType().FullName, e);
				}
				setter.Invoke(obj, new[] { value });
			}
			var dependent = obj as IDependent;
			if (dependent != null)
			{
				dependent.OnInjected();
			}
		}

		private static object Create(Type type)
		{
			try
			{
				return Activator.CreateInstance(type);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>
		/// The first segment names an active object anywhere in the scene; the others are children (inactive too).
		/// </summary>
		private static object FindSceneObject(Type type, string path)
		{
			string[] segments = path.Split('/');
			GameObject root = GameObject.Find(segments[0]);
			Transform found = root != null ? root.transform : null;
			for (int i = 1; i < segments.Length && found != null; i++)
			{
				found = found.Find(segments[i]);
			}
			if (found != null)
			{
				if (type == typeof(GameObject))
				{
					return found.gameObject;
				}
				if (type == typeof(Transform))
				{
					return found;
				}
				foreach (Component component in found.GetComponents<Component>())
				{
					if (component != null && type.IsInstanceOfType(component))
					{
						return component;
					}
				}
			}
			throw new ContainerException("Scene object " + type.FullName + " at '" + path + "' not found");
		}
	}
}
