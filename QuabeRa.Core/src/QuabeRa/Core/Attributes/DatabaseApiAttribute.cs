using System;

namespace QuabeRa.Core.Attributes
{
    /// <summary>
    /// Marks a generated class whose records live in the API databases of a form: FormId is the
    /// key of that DatabaseFormObject
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DatabaseApiAttribute : Attribute
    {
        public DatabaseApiAttribute(string formId)
        {
            FormId = formId;
        }

        public string FormId { get; private set; }
    }
}
