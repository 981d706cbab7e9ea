// Stand-in for Windows Workflow (System.Activities): the expressions its XAML arguments hold.
using System.ComponentModel;
using System.Globalization;

namespace System.Activities
{
    /// <summary>
    /// The expressions of this stand-in: a string in double quotes, a number, True, False, Nothing,
    /// or the name of a variable or argument in scope
    /// </summary>
    internal static class ExpressionEvaluator
    {
        internal static T Evaluate<T>(string expression, ActivityInstance scope)
        {
            string text = expression.Trim();
            object value;
            double number;
            if (text.Length > 1 && text[0] == '"' && text[text.Length - 1] == '"')
            {
                value = text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
            }
            else if (text.Equals("True", StringComparison.OrdinalIgnoreCase) || text.Equals("False", StringComparison.OrdinalIgnoreCase))
            {
                value = bool.Parse(text);
            }
            else if (text.Equals("Nothing", StringComparison.OrdinalIgnoreCase))
            {
                value = null;
            }
            else if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                value = text.IndexOfAny(new[] { '.', 'E', 'e' }) < 0 ? (object)long.Parse(text, CultureInfo.InvariantCulture) : number;
            }
            else
            {
                value = scope.Find(text).Value;
            }
            return Convert<T>(value);
        }

        internal static T Convert<T>(object value)
        {
            if (value == null || value is T)
            {
                return (T)value;
            }
            if (value is string)
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString((string)value);
            }
            return (T)System.Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T), CultureInfo.InvariantCulture);
        }
    }
}
