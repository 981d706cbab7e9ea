using System.ComponentModel;
using DevExpress.ExpressApp.DC;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Helpers;

namespace QuabeRa.Core.Builder
{
    /// <summary>
    /// Gives the business class of a form the attributes the form defines
    /// </summary>
    public static class ClassAttributeBuilder
    {
        /// <summary>
        /// The class is shown by the form's name
        /// </summary>
        public static void BuildObject(FormObject form, ITypesInfo typesInfo)
        {
            typesInfo.FindTypeInfo(SoftwareTypeHelper.GetObjectType(form)).AddAttribute(new DisplayNameAttribute(form.Name));
        }
    }
}
