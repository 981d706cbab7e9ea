// Stand-in for DevExpress XPO: names the ValueConverter that turns a member into its stored form and back.
using System;

namespace DevExpress.Xpo
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ValueConverterAttribute : Attribute
    {
        public ValueConverterAttribute(Type converterType)
        {
            ConverterType = converterType;
            Converter = (Metadata.ValueConverter)Activator.CreateInstance(converterType);
        }

        public Type ConverterType { get; private set; }

        public Metadata.ValueConverter Converter { get; private set; }
    }
}
