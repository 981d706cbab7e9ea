using System;

namespace QuabeRa.Core.Attributes
{
    /// <summary>
    /// Marks a business class that belongs to the designer's own data rather than to a software
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class DesignerObjectAttribute : Attribute
    {
    }
}
