// Stand-in for DevExpress XPO: a constant (or "?" parameter) in a criteria.
using System;
using System.Globalization;
using System.Text;

namespace DevExpress.Data.Filtering
{
    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        internal override void Write(StringBuilder text)
        {
            object value = Value;
            var persistent = value as DevExpress.Xpo.PersistentBase;
            if (persistent != null)
            {
                value = persistent.ClassInfo.KeyProperty.GetValue(persistent);
            }

            if (value == null)
            {
                text.Append("null");
            }
            else if (value is bool)
            {
                text.Append((bool)value ? "True" : "False");
            }
            else if (value is DateTime)
            {
                text.Append('#').Append(((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture)).Append('#');
            }
            else if (value is Guid)
            {
                text.Append('{').Append(value).Append('}');
            }
            else if (value is decimal)
            {
                text.Append(((decimal)value).ToString(CultureInfo.InvariantCulture)).Append('m');
            }
            else if (value is double || value is float)
            {
                string number = Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture);
                text.Append(number.IndexOfAny(new[] { '.', 'E' }) < 0 ? number + ".0" : number);
            }
            else if (value is long || value is ulong)
            {
                text.Append(Convert.ToString(value, CultureInfo.InvariantCulture)).Append('L');
            }
            else if (value is int || value is short || value is byte || value is sbyte || value is ushort || value is uint)
            {
                text.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else
            {
                string s = value is Type ? ((Type)value).FullName : Convert.ToString(value, CultureInfo.InvariantCulture);
                text.Append('\'').Append(s.Replace("'", "''")).Append('\'');
            }
        }
    }
}
