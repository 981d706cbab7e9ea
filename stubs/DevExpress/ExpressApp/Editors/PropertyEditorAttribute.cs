// Stand-in for DevExpress XAF: marks a property editor as one for properties of a type, and as that type's
// default editor or one the model must name.
using System;

namespace DevExpress.ExpressApp.Editors
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class PropertyEditorAttribute : Attribute
    {
        public PropertyEditorAttribute(Type propertyType, bool isDefaultEditor)
        {
            PropertyType = propertyType;
            IsDefaultEditor = isDefaultEditor;
        }

        public Type PropertyType { get; private set; }

        public bool IsDefaultEditor { get; private set; }
    }
}
