// Stand-in for Chilkat: the "*" and "?" file-name patterns the replacement types match names by.
using System.Text.RegularExpressions;

namespace Chilkat
{
    internal static class Wildcard
    {
        public static bool IsMatch(string text, string pattern, bool caseSensitive)
        {
            string regex = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return Regex.IsMatch(text ?? string.Empty, regex, caseSensitive ? RegexOptions.Singleline : RegexOptions.Singleline | RegexOptions.IgnoreCase);
        }
    }
}
