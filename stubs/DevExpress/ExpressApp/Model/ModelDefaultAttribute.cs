// Stand-in for DevExpress XAF: a value of a member's model set in code, e.g. the PropertyEditorType naming the
// editor of a property.
using System;

namespace DevExpress.ExpressApp.Model
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ModelDefaultAttribute : Attribute
    {
        public ModelDefaultAttribute(string propertyName, string propertyValue)
        {
            PropertyName = propertyName;
            PropertyValue = propertyValue;
        }

        public string PropertyName { get; private set; }

        public string PropertyValue { get; private set; }
    }
}
