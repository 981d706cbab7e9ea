using System;

namespace QuabeRa.Utils.Attributes
{
    /// <summary>
    /// Marks a class whose one instance is reached through its static Instance property
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SingletonAttribute : Attribute
    {
    }
}
