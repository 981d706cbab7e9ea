using System;
using System.ComponentModel;
using System.Reflection;

namespace QuabeRa.Utils.Extensions
{
    /// <summary>
    /// Extensions on enumeration values
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Gets the text of the [Description] attribute on an enumeration value
        /// </summary>
        /// <param name="value">the enumeration value</param>
        /// <returns>the description, or the value's name when it has none</returns>
        public static string GetDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute attribute = field == null ? null : field.GetCustomAttribute<DescriptionAttribute>();
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
