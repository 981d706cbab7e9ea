using System;
using Brirera.Desktop.Builder;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace QuabeRa.Core.Helpers
{
    /// <summary>
    /// Finds the generated business classes of a software's forms
    /// </summary>
    public static class SoftwareTypeHelper
    {
        /// <summary>
        /// The class generated for a form, named after the form without spaces, or null
        /// </summary>
        public static Type GetObjectType(FormObject form)
        {
            return TypeRepository.GetItem<ISoftware>().ClassAssembly.GetType(ClassAssemblyBuilder.ClassNamespace + "." + form.Name.Replace(" ", ""));
        }
    }
}
