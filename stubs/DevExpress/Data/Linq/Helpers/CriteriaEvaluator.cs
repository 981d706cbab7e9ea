// Stand-in for DevExpress XPO: evaluates a criteria tree against objects in memory (Fit, FindObject, collections).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;

namespace DevExpress.Data.Linq.Helpers
{
    /// <summary>
    /// Reads properties by reflection (paths "Ref.Name" stop at null), compares values of different types the
    /// way stored criteria need (numbers by value, Guid or enum against text, a persistent object against its key),
    /// and treats a null criteria as fitting everything.
    /// </summary>
    public static class CriteriaEvaluator
    {
        public static bool Fit(CriteriaOperator criteria, object target)
        {
            return ReferenceEquals(criteria, null) || IsTrue(Evaluate(criteria, target));
        }

        public static object Evaluate(CriteriaOperator criteria, object target)
        {
            if (criteria == null)
            {
                return null;
            }

            var value = criteria as OperandValue;
            if (value != null)
            {
                return value.Value;
            }

            var property = criteria as OperandProperty;
            if (property != null)
            {
                return GetPath(target, property.PropertyName);
            }

            var binary = criteria as BinaryOperator;
            if (binary != null)
            {
                return EvaluateBinary(binary.OperatorType, Evaluate(binary.LeftOperand, target), Evaluate(binary.RightOperand, target));
            }

            var group = criteria as GroupOperator;
            if (group != null)
            {
                return group.OperatorType == GroupOperatorType.And
                    ? group.Operands.All(o => Fit(o, target))
                    : group.Operands.Count == 0 || group.Operands.Any(o => !ReferenceEquals(o, null) && IsTrue(Evaluate(o, target)));
            }

            var unary = criteria as UnaryOperator;
            if (unary != null)
            {
                object operand = Evaluate(unary.Operand, target);
                switch (unary.OperatorType)
                {
                    case UnaryOperatorType.Not: return !IsTrue(operand);
                    case UnaryOperatorType.IsNull: return operand == null;
                    case UnaryOperatorType.Minus: return operand == null ? null : Arithmetic(BinaryOperatorType.Minus, 0, operand);
                    default: return operand;
                }
            }

            var inOperator = criteria as InOperator;
            if (inOperator != null)
            {
                object left = Evaluate(inOperator.LeftOperand, target);
                return inOperator.Operands.Any(o => AreEqual(left, Evaluate(o, target)));
            }

            var between = criteria as BetweenOperator;
            if (between != null)
            {
                object tested = Evaluate(between.TestExpression, target);
                return Compare(tested, Evaluate(between.BeginExpression, target)) >= 0 && Compare(tested, Evaluate(between.EndExpression, target)) <= 0;
            }

            var function = criteria as FunctionOperator;
            if (function != null)
            {
                return EvaluateFunction(function, target);
            }

            var aggregate = criteria as AggregateOperand;
            if (aggregate != null)
            {
                return EvaluateAggregate(aggregate, target);
            }

            throw new NotSupportedException("Criteria " + criteria.GetType().Name + " is not evaluated here.");
        }

        /// <summary>Equality as criteria see it: null only equals null, numbers by value, text against Guid/enum/Type by text.</summary>
        public static bool AreEqual(object left, object right)
        {
            if (left == null || right == null)
            {
                return left == null && right == null;
            }

            Normalize(ref left, ref right);
            if (left is string && right is string)
            {
                return string.Equals((string)left, (string)right, StringComparison.Ordinal);
            }

            return Compare(left, right) == 0;
        }

        /// <summary>Orders two values; null comes first. Throws when they cannot be compared.</summary>
        public static int Compare(object left, object right)
        {
            if (left == null || right == null)
            {
                return left == null ? (right == null ? 0 : -1) : 1;
            }

            Normalize(ref left, ref right);
            if (IsNumber(left) && IsNumber(right))
            {
                if (left is double || left is float || right is double || right is float)
                {
                    return Convert.ToDouble(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(right, CultureInfo.InvariantCulture));
                }

                return Convert.ToDecimal(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(right, CultureInfo.InvariantCulture));
            }

            if (left is string && right is string)
            {
                return string.CompareOrdinal((string)left, (string)right);
            }

            if (left.GetType() != right.GetType())
            {
                right = Convert.ChangeType(right, left.GetType(), CultureInfo.InvariantCulture);
            }

            var comparable = left as IComparable;
            if (comparable != null)
            {
                return comparable.CompareTo(right);
            }

            return left.Equals(right) ? 0 : string.CompareOrdinal(left.ToString(), right.ToString());
        }

        private static void Normalize(ref object left, ref object right)
        {
            left = KeyOf(left);
            right = KeyOf(right);
            if (left.GetType() == right.GetType())
            {
                return;
            }

            if (left is string || right is string)
            {
                // Numbers, dates and booleans read the text as their own type; Guids, enums (by name),
                // types (by full name) and the rest compare as text.
                object other = left is string ? right : left;
                if (IsNumber(other) || other is DateTime || other is bool)
                {
                    try
                    {
                        object converted = Convert.ChangeType(left is string ? left : right, other.GetType(), CultureInfo.InvariantCulture);
                        if (left is string) left = converted; else right = converted;
                        return;
                    }
                    catch (FormatException)
                    {
                    }
                }

                left = AsText(left);
                right = AsText(right);
            }
            else if (left is Enum || right is Enum)
            {
                left = left is Enum ? Convert.ChangeType(left, Enum.GetUnderlyingType(left.GetType())) : left;
                right = right is Enum ? Convert.ChangeType(right, Enum.GetUnderlyingType(right.GetType())) : right;
            }
        }

        private static string AsText(object value)
        {
            if (value is Type)
            {
                return ((Type)value).FullName;
            }

            if (value is Guid)
            {
                return ((Guid)value).ToString("D");
            }

            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>A persistent object compares as its key.</summary>
        private static object KeyOf(object value)
        {
            var persistent = value as PersistentBase;
            return persistent != null ? persistent.ClassInfo.KeyProperty.GetValue(persistent) : value;
        }

        private static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is byte || value is sbyte || value is ushort
                || value is uint || value is ulong || value is decimal || value is double || value is float;
        }

        private static bool IsTrue(object value)
        {
            return value is bool && (bool)value;
        }

        private static object EvaluateBinary(BinaryOperatorType type, object left, object right)
        {
            switch (type)
            {
                case BinaryOperatorType.Equal: return AreEqual(left, right);
                case BinaryOperatorType.NotEqual: return !AreEqual(left, right);
                case BinaryOperatorType.Greater: return left != null && right != null && Compare(left, right) > 0;
                case BinaryOperatorType.Less: return left != null && right != null && Compare(left, right) < 0;
                case BinaryOperatorType.GreaterOrEqual: return left != null && right != null && Compare(left, right) >= 0;
                case BinaryOperatorType.LessOrEqual: return left != null && right != null && Compare(left, right) <= 0;
                case BinaryOperatorType.Like:
                    if (left == null || right == null)
                    {
                        return false;
                    }

                    string pattern = "^" + Regex.Escape(Convert.ToString(right, CultureInfo.InvariantCulture)).Replace("%", ".*").Replace("_", ".") + "$";
                    return Regex.IsMatch(Convert.ToString(left, CultureInfo.InvariantCulture), pattern, RegexOptions.Singleline);
                default:
                    return left == null || right == null ? null : Arithmetic(type, left, right);
            }
        }

        private static object Arithmetic(BinaryOperatorType type, object left, object right)
        {
            if (type == BinaryOperatorType.Plus && (left is string || right is string))
            {
                return AsText(left) + AsText(right);
            }

            if (left is DateTime && right is TimeSpan)
            {
                return type == BinaryOperatorType.Plus ? (DateTime)left + (TimeSpan)right : (DateTime)left - (TimeSpan)right;
            }

            if (left is DateTime && right is DateTime && type == BinaryOperatorType.Minus)
            {
                return (DateTime)left - (DateTime)right;
            }

            if (left is double || left is float || right is double || right is float)
            {
                double a = Convert.ToDouble(left, CultureInfo.InvariantCulture), b = Convert.ToDouble(right, CultureInfo.InvariantCulture);
                switch (type)
                {
                    case BinaryOperatorType.Plus: return a + b;
                    case BinaryOperatorType.Minus: return a - b;
                    case BinaryOperatorType.Multiply: return a * b;
                    case BinaryOperatorType.Divide: return a / b;
                    default: return a % b;
                }
            }

            decimal x = Convert.ToDecimal(left, CultureInfo.InvariantCulture), y = Convert.ToDecimal(right, CultureInfo.InvariantCulture);
            bool whole = !(left is decimal || right is decimal);
            decimal result;
            switch (type)
            {
                case BinaryOperatorType.Plus: result = x + y; break;
                case BinaryOperatorType.Minus: result = x - y; break;
                case BinaryOperatorType.Multiply: result = x * y; break;
                case BinaryOperatorType.Divide: return whole ? (object)Math.Truncate(x / y) : x / y;
                default: result = x % y; break;
            }

            if (!whole)
            {
                return result;
            }

            return result >= int.MinValue && result <= int.MaxValue && !(left is long || right is long) ? (object)(int)result : (long)result;
        }

        private static object EvaluateFunction(FunctionOperator function, object target)
        {
            var args = function.Operands.Select(o => Evaluate(o, target)).ToArray();
            string first = args.Length > 0 && args[0] != null ? AsText(args[0]) : null;
            string second = args.Length > 1 && args[1] != null ? AsText(args[1]) : null;
            switch (function.OperatorType)
            {
                case FunctionOperatorType.Iif:
                    for (int i = 0; i + 1 < args.Length; i += 2)
                    {
                        if (IsTrue(args[i]))
                        {
                            return args[i + 1];
                        }
                    }

                    return args.Length % 2 == 1 ? args[args.Length - 1] : null;
                case FunctionOperatorType.IsNull:
                    return args.Length == 1 ? (object)(args[0] == null) : (args[0] ?? args[1]);
                case FunctionOperatorType.IsNullOrEmpty: return string.IsNullOrEmpty(first);
                case FunctionOperatorType.Contains: return first != null && second != null && first.Contains(second);
                case FunctionOperatorType.StartsWith: return first != null && second != null && first.StartsWith(second, StringComparison.Ordinal);
                case FunctionOperatorType.EndsWith: return first != null && second != null && first.EndsWith(second, StringComparison.Ordinal);
                case FunctionOperatorType.Len: return first == null ? null : (object)first.Length;
                case FunctionOperatorType.Upper: return first == null ? null : first.ToUpperInvariant();
                case FunctionOperatorType.Lower: return first == null ? null : first.ToLowerInvariant();
                case FunctionOperatorType.Trim: return first == null ? null : first.Trim();
                case FunctionOperatorType.ToStr: return first;
                case FunctionOperatorType.Concat: return string.Concat(args.Select(a => a == null ? null : AsText(a)));
                case FunctionOperatorType.Substring:
                    if (first == null)
                    {
                        return null;
                    }

                    int start = Convert.ToInt32(args[1], CultureInfo.InvariantCulture);
                    return args.Length > 2 ? first.Substring(start, Convert.ToInt32(args[2], CultureInfo.InvariantCulture)) : first.Substring(start);
                case FunctionOperatorType.Abs:
                    return args[0] == null ? null : (object)Math.Abs(Convert.ToDecimal(args[0], CultureInfo.InvariantCulture));
                case FunctionOperatorType.Today:
                case FunctionOperatorType.LocalDateTimeToday:
                    return DateTime.Today;
                case FunctionOperatorType.UtcNow:
                    return DateTime.UtcNow;
                default:
                    return DateTime.Now;
            }
        }

        private static object EvaluateAggregate(AggregateOperand aggregate, object target)
        {
            var items = (GetPath(target, aggregate.CollectionProperty.PropertyName) as IEnumerable ?? new object[0])
                .Cast<object>().Where(i => Fit(aggregate.Condition, i)).ToList();
            switch (aggregate.AggregateType)
            {
                case Aggregate.Exists: return items.Count > 0;
                case Aggregate.Count: return items.Count;
            }

            var values = items.Select(i => Evaluate(aggregate.AggregatedExpression, i)).Where(v => v != null).ToList();
            if (values.Count == 0)
            {
                return null;
            }

            switch (aggregate.AggregateType)
            {
                case Aggregate.Min: return values.OrderBy(v => v, Comparer<object>.Create(Compare)).First();
                case Aggregate.Max: return values.OrderBy(v => v, Comparer<object>.Create(Compare)).Last();
                case Aggregate.Sum: return values.Sum(v => Convert.ToDecimal(v, CultureInfo.InvariantCulture));
                default: return values.Average(v => Convert.ToDecimal(v, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>Follows a "Ref.Name" path by public properties; a null on the way gives null.</summary>
        public static object GetPath(object target, string path)
        {
            object current = target;
            foreach (string name in path.Split('.'))
            {
                if (current == null)
                {
                    return null;
                }

                // Here "^" is skipped just like This, so "[^.Name]" inside an aggregate condition
                // reads the collection item itself. In DevExpress, "^" steps up to the object that
                // owns the collection.
                if (name == "This" || name == "^")
                {
                    continue;
                }

                var property = current.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.Name == name && p.GetIndexParameters().Length == 0)
                    .OrderBy(p => Depth(p.DeclaringType)).LastOrDefault();
                if (property == null)
                {
                    throw new InvalidOperationException(string.Format("Property '{0}' not found on {1}.", name, current.GetType().FullName));
                }

                current = property.GetValue(current, null);
            }

            return current;
        }

        private static int Depth(Type type)
        {
            int depth = 0;
            for (; type != null; type = type.BaseType)
            {
                depth++;
            }

            return depth;
        }
    }
}
