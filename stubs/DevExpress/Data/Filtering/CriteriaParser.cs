// Stand-in for DevExpress XPO: reads criteria text into a CriteriaOperator tree.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// Recursive descent over the text: Or, And, Not, comparisons (=, &lt;&gt;, Like, Is Null, In, Between),
    /// + -, * / %, signs, then operands: [property], bare property paths, literals ('text', numbers with
    /// m/f/L suffixes, True/False/null, #date#, {guid}), "?" parameters in order, functions and
    /// "[Collection][condition].Count()" aggregates. Keywords ignore case.
    /// </summary>
    internal class CriteriaParser
    {
        private readonly string text;
        private readonly object[] parameters;
        private int position;
        private int parameterIndex;

        public CriteriaParser(string text, object[] parameters)
        {
            this.text = text;
            this.parameters = parameters ?? new object[0];
        }

        public CriteriaOperator ParseAll()
        {
            var result = ParseOr();
            SkipSpace();
            if (position < text.Length)
            {
                throw Error("unexpected '" + text.Substring(position) + "'");
            }

            return result;
        }

        private CriteriaOperator ParseOr()
        {
            var operands = new List<CriteriaOperator> { ParseAnd() };
            while (Keyword("Or") || Symbol("||"))
            {
                operands.Add(ParseAnd());
            }

            return operands.Count == 1 ? operands[0] : new GroupOperator(GroupOperatorType.Or, operands);
        }

        private CriteriaOperator ParseAnd()
        {
            var operands = new List<CriteriaOperator> { ParseNot() };
            while (Keyword("And") || Symbol("&&"))
            {
                operands.Add(ParseNot());
            }

            return operands.Count == 1 ? operands[0] : new GroupOperator(GroupOperatorType.And, operands);
        }

        private CriteriaOperator ParseNot()
        {
            if (Keyword("Not") || (Peek("!") && !Peek("!=") && Symbol("!")))
            {
                return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            }

            return ParseComparison();
        }

        private CriteriaOperator ParseComparison()
        {
            var left = ParseAdditive();
            if (Keyword("Is"))
            {
                bool not = Keyword("Not");
                Expect(Keyword("Null"), "Null");
                CriteriaOperator isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
            }

            bool negate = Keyword("Not");
            if (Keyword("In"))
            {
                Expect(Symbol("("), "(");
                var inOperator = new InOperator(left, ParseList(")").ToArray());
                return negate ? new UnaryOperator(UnaryOperatorType.Not, inOperator) : (CriteriaOperator)inOperator;
            }

            if (Keyword("Between"))
            {
                Expect(Symbol("("), "(");
                var ends = ParseList(")");
                Expect(ends.Count == 2, "two values in Between");
                var between = new BetweenOperator(left, ends[0], ends[1]);
                return negate ? new UnaryOperator(UnaryOperatorType.Not, between) : (CriteriaOperator)between;
            }

            if (Keyword("Like"))
            {
                var like = new BinaryOperator(left, ParseAdditive(), BinaryOperatorType.Like);
                return negate ? new UnaryOperator(UnaryOperatorType.Not, like) : (CriteriaOperator)like;
            }

            Expect(!negate, "In, Between or Like after Not");
            BinaryOperatorType type;
            if (Symbol("==") || Symbol("=")) type = BinaryOperatorType.Equal;
            else if (Symbol("<>") || Symbol("!=")) type = BinaryOperatorType.NotEqual;
            else if (Symbol("<=")) type = BinaryOperatorType.LessOrEqual;
            else if (Symbol(">=")) type = BinaryOperatorType.GreaterOrEqual;
            else if (Symbol("<")) type = BinaryOperatorType.Less;
            else if (Symbol(">")) type = BinaryOperatorType.Greater;
            else return left;

            return new BinaryOperator(left, ParseAdditive(), type);
        }

        private CriteriaOperator ParseAdditive()
        {
            var left = ParseMultiplicative();
            while (true)
            {
                if (Symbol("+")) left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.Plus);
                else if (Symbol("-")) left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.Minus);
                else return left;
            }
        }

        private CriteriaOperator ParseMultiplicative()
        {
            var left = ParseUnary();
            while (true)
            {
                if (Symbol("*")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Multiply);
                else if (Symbol("/")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Divide);
                else if (Symbol("%")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Modulo);
                else return left;
            }
        }

        private CriteriaOperator ParseUnary()
        {
            if (Symbol("-"))
            {
                var operand = ParseUnary();
                var value = operand as OperandValue;
                if (value != null && value.Value != null && !(value.Value is string))
                {
                    return new OperandValue(CriteriaEvaluatorNegate(value.Value));
                }

                return new UnaryOperator(UnaryOperatorType.Minus, operand);
            }

            if (Symbol("+"))
            {
                return ParseUnary();
            }

            return ParsePrimary();
        }

        private static object CriteriaEvaluatorNegate(object value)
        {
            if (value is int) return -(int)value;
            if (value is long) return -(long)value;
            if (value is decimal) return -(decimal)value;
            if (value is float) return -(float)value;
            return -Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        private CriteriaOperator ParsePrimary()
        {
            SkipSpace();
            Expect(position < text.Length, "an operand");
            char c = text[position];
            if (c == '(')
            {
                position++;
                var inner = ParseOr();
                Expect(Symbol(")"), ")");
                return inner;
            }

            if (c == '?')
            {
                position++;
                Expect(parameterIndex < parameters.Length, "a value for parameter " + (parameterIndex + 1));
                return new OperandValue(parameters[parameterIndex++]);
            }

            if (c == '\'')
            {
                return new OperandValue(ReadQuoted());
            }

            if (c == '#')
            {
                int end = text.IndexOf('#', position + 1);
                Expect(end > 0, "closing #");
                string date = text.Substring(position + 1, end - position - 1);
                position = end + 1;
                return new OperandValue(DateTime.Parse(date, CultureInfo.InvariantCulture));
            }

            if (c == '{')
            {
                int end = text.IndexOf('}', position + 1);
                Expect(end > 0, "closing }");
                string guid = text.Substring(position + 1, end - position - 1);
                position = end + 1;
                return new OperandValue(Guid.Parse(guid));
            }

            if (char.IsDigit(c) || (c == '.' && position + 1 < text.Length && char.IsDigit(text[position + 1])))
            {
                return new OperandValue(ReadNumber());
            }

            string name;
            if (c == '[')
            {
                int end = text.IndexOf(']', position + 1);
                Expect(end > 0, "closing ]");
                name = text.Substring(position + 1, end - position - 1).Trim();
                position = end + 1;
            }
            else
            {
                name = ReadName();
                Expect(name.Length > 0, "an operand");
                if (string.Equals(name, "True", StringComparison.OrdinalIgnoreCase)) return new OperandValue(true);
                if (string.Equals(name, "False", StringComparison.OrdinalIgnoreCase)) return new OperandValue(false);
                if (string.Equals(name, "null", StringComparison.OrdinalIgnoreCase)) return new OperandValue(null);
                if (Symbol("("))
                {
                    return ParseFunction(name);
                }
            }

            var property = new OperandProperty(name);
            SkipSpace();
            if (position < text.Length && text[position] == '[')
            {
                return ParseAggregate(property);
            }

            return property;
        }

        private CriteriaOperator ParseFunction(string name)
        {
            FunctionOperatorType type;
            // Only names in this stub's FunctionOperatorType parse, and any other name throws.
            // DevExpress knows many more functions, such as AddDays and GetYear.
            Expect(Enum.TryParse(name, true, out type) && !char.IsDigit(name[0]), "a known function instead of '" + name + "'");
            return new FunctionOperator(type, ParseList(")").ToArray());
        }

        private CriteriaOperator ParseAggregate(OperandProperty collection)
        {
            position++;
            CriteriaOperator condition = null;
            if (!Symbol("]"))
            {
                condition = ParseOr();
                Expect(Symbol("]"), "]");
            }

            var aggregate = Aggregate.Exists;
            CriteriaOperator expression = null;
            if (Symbol("."))
            {
                string name = ReadName();
                Expect(Enum.TryParse(name, true, out aggregate), "an aggregate instead of '" + name + "'");
                Expect(Symbol("("), "(");
                var arguments = ParseList(")");
                expression = arguments.Count > 0 ? arguments[0] : null;
            }

            return new AggregateOperand(collection, expression, aggregate, condition);
        }

        private List<CriteriaOperator> ParseList(string close)
        {
            var items = new List<CriteriaOperator>();
            if (Symbol(close))
            {
                return items;
            }

            do
            {
                items.Add(ParseOr());
            }
            while (Symbol(","));
            Expect(Symbol(close), close);
            return items;
        }

        private string ReadQuoted()
        {
            var value = new System.Text.StringBuilder();
            position++;
            while (true)
            {
                Expect(position < text.Length, "closing quote");
                char c = text[position++];
                if (c == '\'')
                {
                    if (position < text.Length && text[position] == '\'')
                    {
                        value.Append('\'');
                        position++;
                        continue;
                    }

                    return value.ToString();
                }

                value.Append(c);
            }
        }

        private object ReadNumber()
        {
            int start = position;
            while (position < text.Length && (char.IsDigit(text[position]) || text[position] == '.'
                || ((text[position] == 'e' || text[position] == 'E') && position + 1 < text.Length && (char.IsDigit(text[position + 1]) || text[position + 1] == '-' || text[position + 1] == '+'))
                || ((text[position] == '-' || text[position] == '+') && (text[position - 1] == 'e' || text[position - 1] == 'E'))))
            {
                position++;
            }

            string number = text.Substring(start, position - start);
            char suffix = position < text.Length ? char.ToLowerInvariant(text[position]) : ' ';
            var culture = CultureInfo.InvariantCulture;
            switch (suffix)
            {
                case 'm': position++; return decimal.Parse(number, NumberStyles.Float, culture);
                case 'f': position++; return float.Parse(number, culture);
                case 'd': position++; return double.Parse(number, culture);
                case 'l': position++; return long.Parse(number, culture);
            }

            if (number.IndexOfAny(new[] { '.', 'e', 'E' }) >= 0)
            {
                return double.Parse(number, culture);
            }

            int small;
            return int.TryParse(number, NumberStyles.Integer, culture, out small) ? (object)small : long.Parse(number, culture);
        }

        private string ReadName()
        {
            SkipSpace();
            int start = position;
            while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '_' || text[position] == '.' || text[position] == '^'))
            {
                position++;
            }

            return text.Substring(start, position - start);
        }

        /// <summary>Consumes a keyword when the next word is it (any case).</summary>
        private bool Keyword(string word)
        {
            SkipSpace();
            if (string.Compare(text, position, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0)
            {
                return false;
            }

            int end = position + word.Length;
            if (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_'))
            {
                return false;
            }

            position = end;
            return true;
        }

        private bool Peek(string symbol)
        {
            SkipSpace();
            return string.CompareOrdinal(text, position, symbol, 0, symbol.Length) == 0;
        }

        private bool Symbol(string symbol)
        {
            if (!Peek(symbol))
            {
                return false;
            }

            position += symbol.Length;
            return true;
        }

        private void SkipSpace()
        {
            while (position < text.Length && char.IsWhiteSpace(text[position]))
            {
                position++;
            }
        }

        private void Expect(bool condition, string what)
        {
            if (!condition)
            {
                throw Error("expected " + what);
            }
        }

        private Exception Error(string message)
        {
            return new CriteriaParserException(string.Format("Criteria '{0}' at {1}: {2}", text, position, message));
        }
    }
}
