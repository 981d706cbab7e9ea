// Stand-in for DevExpress RichEdit: RTF in and out of a document's content (text, paragraphs, tabs and fields;
// formatting is not kept).
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.XtraRichEdit.Internal
{
    internal static class RtfContent
    {
        private static readonly Regex ControlWord = new Regex(@"\G\\([a-z]+)(-?\d+)? ?");
        private static readonly string[] SkippedGroups = { "fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "footer", "listtable", "listoverridetable" };

        internal static string Write(string content)
        {
            // Only text, paragraphs, tabs and fields are written, all in one Arial 11-point font
            // (\fs counts half-points), whereas DevExpress's RTF export also writes the document's
            // character and paragraph formatting.
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fswiss Arial;}}\f0\fs22 ");
            foreach (char c in content)
            {
                switch (c)
                {
                    case '\n':
                        rtf.Append(@"\par ");
                        break;
                    case '\t':
                        rtf.Append(@"\tab ");
                        break;
                    case '\\':
                    case '{':
                    case '}':
                        rtf.Append('\\').Append(c);
                        break;
                    case '\u0013':
                        rtf.Append(@"{\field{\*\fldinst ");
                        break;
                    case '\u0014':
                        rtf.Append(@"}{\fldrslt ");
                        break;
                    case '\u0015':
                        rtf.Append("}}");
                        break;
                    default:
                        if (c < 128)
                        {
                            rtf.Append(c);
                        }
                        else
                        {
                            rtf.Append(@"\u").Append((short)c).Append('?');
                        }
                        break;
                }
            }
            return rtf.Append('}').ToString();
        }

        /// <summary>The text of the RTF, with a field as its code and result; a last \par ends the last paragraph.</summary>
        internal static string Read(string rtf)
        {
            StringBuilder text = new StringBuilder();
            Stack<Group> outer = new Stack<Group>();
            Group group = new Group { Target = text };
            int fallback = 0;
            for (int i = 0; i < (rtf ?? "").Length; i++)
            {
                char c = rtf[i];
                if (c == '{')
                {
                    outer.Push(group);
                    group = new Group { Target = group.Target, Skip = group.Skip, Field = group.Field };
                }
                else if (c == '}' && outer.Count > 0)
                {
                    Group closed = group;
                    group = outer.Pop();
                    if (closed.Field != null && closed.Field != group.Field)
                    {
                        group.Write("\u0013" + closed.Field.Code.ToString().Trim() + "\u0014" + closed.Field.Result + "\u0015");
                    }
                }
                else if (c == '\\' && i + 1 < rtf.Length && rtf[i + 1] == '\'' && i + 3 < rtf.Length)
                {
                    // In RTF, \ansicpg names the code page of \' escapes, but this reader always
                    // decodes them as code page 1252.
                    string character = Encoding.GetEncoding(1252).GetString(new[] { byte.Parse(rtf.Substring(i + 2, 2), NumberStyles.HexNumber) });
                    i += 3;
                    if (fallback > 0)
                    {
                        fallback--;
                    }
                    else
                    {
                        group.Write(character);
                    }
                }
                else if (c == '\\' && i + 1 < rtf.Length && !char.IsLetter(rtf[i + 1]))
                {
                    char symbol = rtf[++i];
                    if (symbol == '*')
                    {
                        group.Starred = true;
                    }
                    else
                    {
                        group.Write(symbol == '~' ? " " : symbol == '\r' || symbol == '\n' ? "\n" : symbol.ToString());
                    }
                }
                else if (c == '\\')
                {
                    Match word = ControlWord.Match(rtf, i);
                    i += word.Length - 1;
                    fallback = Control(group, word.Groups[1].Value, word.Groups[2].Value);
                }
                else if (c != '\r' && c != '\n')
                {
                    if (fallback > 0)
                    {
                        fallback--;
                    }
                    else
                    {
                        group.Write(c.ToString());
                    }
                }
            }
            string result = text.ToString();
            return result.EndsWith("\n") ? result.Substring(0, result.Length - 1) : result;
        }

        /// <summary>Carries out a control word; returns the number of fallback characters to skip (after \u).</summary>
        private static int Control(Group group, string word, string parameter)
        {
            bool starred = group.Starred;
            group.Starred = false;
            switch (word)
            {
                case "par":
                // In RTF, \line breaks a line inside a paragraph, but this reader ends the
                // paragraph here, just as it does for \par.
                case "line":
                    group.Write("\n");
                    break;
                case "tab":
                    group.Write("\t");
                    break;
                case "u":
                    group.Write(((char)(short)int.Parse(parameter, CultureInfo.InvariantCulture)).ToString());
                    return 1;
                case "field":
                    group.Field = new Field();
                    group.Target = new StringBuilder();
                    break;
                case "fldinst":
                    group.Target = group.Field != null ? group.Field.Code : new StringBuilder();
                    group.Skip = false;
                    break;
                case "fldrslt":
                    group.Target = group.Field != null ? group.Field.Result : new StringBuilder();
                    group.Skip = false;
                    break;
                default:
                    if (starred || System.Array.IndexOf(SkippedGroups, word) >= 0)
                    {
                        group.Skip = true;
                    }
                    break;
            }
            return 0;
        }

        private class Group
        {
            public StringBuilder Target;
            public bool Skip;
            public bool Starred;
            public Field Field;

            public void Write(string text)
            {
                if (!Skip)
                {
                    Target.Append(text);
                }
            }
        }

        private class Field
        {
            public readonly StringBuilder Code = new StringBuilder();
            public readonly StringBuilder Result = new StringBuilder();
        }
    }
}
