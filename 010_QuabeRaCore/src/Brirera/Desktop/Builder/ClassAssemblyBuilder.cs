using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DevExpress.Xpo;
using Microsoft.CSharp;
using QuabeRa.Core.BusinessObjects;

namespace Brirera.Desktop.Builder
{
    /// <summary>
    /// Generates the business classes of a software: one persistent class a form, named
    /// QuabeRa.Builder.Client.UI.&lt;form name without spaces&gt;, with a text property for each
    /// of the form's properties; the class of an API form (DatabaseFormObject) is an ApiObject
    /// marked with the form's key instead
    /// </summary>
    public static class ClassAssemblyBuilder
    {
        public const string ClassNamespace = "QuabeRa.Builder.Client.UI";

        /// <summary>
        /// Compiles the classes into an assembly held in memory, named as its namespace so that
        /// workflows find its classes
        /// </summary>
        public static Assembly GenerateAssembly(SoftwareObject software)
        {
            StringBuilder code = new StringBuilder();
            code.AppendLine("namespace " + ClassNamespace + " {");
            foreach (FormObject form in software.Forms)
            {
                string className = form.Name.Replace(" ", "");
                if (form is DatabaseFormObject)
                {
                    code.AppendLine("[QuabeRa.Core.Attributes.DatabaseApi(\"" + form.Id + "\")] public class " + className + " : QuabeRa.Core.BusinessObjects.ApiObject {");
                    foreach (string name in form.Properties.Select(p => p.PropertyName.Replace(" ", "")))
                    {
                        code.AppendFormat("public string {0} {{ get; set; }}", name).AppendLine();
                    }
                    code.AppendLine("}");
                    continue;
                }
                code.AppendLine("public class " + className + " : QuabeRa.Core.BusinessObjects.TigerObjectBase {");
                code.AppendLine("public " + className + "(DevExpress.Xpo.Session session) : base(session) { }");
                foreach (string name in form.Properties.Select(p => p.PropertyName.Replace(" ", "")))
                {
                    code.AppendFormat("private string _{0}; public string {0} {{ get {{ return _{0}; }} set {{ SetPropertyValue(\"{0}\", ref _{0}, value); }} }}", name).AppendLine();
                }
                code.AppendLine("}");
            }
            code.AppendLine("}");

            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll" }) { GenerateInMemory = true, OutputAssembly = Path.Combine(folder, ClassNamespace + ".dll") };
            parameters.ReferencedAssemblies.Add(typeof(TigerObjectBase).Assembly.Location);
            parameters.ReferencedAssemblies.Add(typeof(Session).Assembly.Location);
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                CompilerResults results = provider.CompileAssemblyFromSource(parameters, code.ToString());
                if (results.Errors.HasErrors)
                {
                    throw new InvalidOperationException("The software's classes do not compile: " + string.Join("; ", results.Errors.Cast<CompilerError>().Select(e => e.ErrorText)));
                }
                return results.CompiledAssembly;
            }
        }
    }
}
