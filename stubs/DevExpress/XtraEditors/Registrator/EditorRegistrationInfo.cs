// Stand-in for DevExpress WinForms: the registry of editor kinds by name (editor and settings classes), which
// custom editors add themselves to; painters, view infos and image indexes are kept as given.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraEditors.Registrator
{
    public class EditorRegistrationInfo
    {
        public static readonly EditorRegistrationInfo Default = new EditorRegistrationInfo();

        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
    }

    public class EditorClassInfoCollection : List<EditorClassInfo>
    {
        public bool Contains(string name)
        {
            return this.Any(info => info.Name == name);
        }
    }

    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, object painter, bool designTimeVisible, Image image)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, 0, null)
        {
        }

        /// <summary>
        /// Keeps only the name, editor type and settings type; DevExpress also keeps the view info
        /// type, painter, design-time visibility, image index and accessible type.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, object painter, bool designTimeVisible, int imageIndex, Type accessibleType)
        {
            Name = name;
            EditorType = editorType;
            PropertiesType = propertiesType;
        }

        public string Name { get; private set; }

        public Type EditorType { get; private set; }

        public Type PropertiesType { get; private set; }
    }

    public static class EditImageIndexes
    {
        public const int ButtonEdit = 1;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName)
        {
            RegisterMethodName = registerMethodName;
        }

        public string RegisterMethodName { get; private set; }
    }
}
