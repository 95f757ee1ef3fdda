// Stand-in for the Unity engine: UnityEngine.Assertions, plus the Serialization and Audio namespaces the code imports.
using System;

namespace UnityEngine.Assertions
{
    public static class Assert
    {
        // Unity 5 logs a failed assertion rather than throwing; destroyed engine objects count as null
        public static void IsNotNull(object value)
        {
            if (value == null || value is Object o && o == null)
                Debug.LogError("Assertion failed. Value was Null");
        }
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
        public string oldName { get; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
}
