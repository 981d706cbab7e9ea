/*
 * Writes C# source for all forms of a software into one StringBuilder, inside a single namespace.
 * It compiles that source with CSharpCodeProvider against System, System.Drawing and the
 * assemblies holding TigerObjectBase, XPO's Session and FileData, and returns the loaded assembly.
 * The Kinds table decides each property's type and editor attribute. Compile errors are gathered
 * into one InvalidOperationException.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using Microsoft.CSharp;
using QuabeRa.Core.BusinessObjects;

namespace Brirera.Desktop.Builder
{
    /// <summary>
    /// Generates the business classes of a software: one persistent class a form, named
    /// QuabeRa.Builder.Client.UI.&lt;form name without spaces&gt;, with a property for each of the
    /// form's properties, of the type its kind stands for and naming in the model the editor the
    /// kind has where its type's default editor is not it (an Enum's values are the property's
    /// items, a Lookup refers to the form's own class); the class of an API form (DatabaseFormObject) is an ApiObject
    /// marked with the form's key instead
    /// </summary>
    public static class ClassAssemblyBuilder
    {
        /// <summary>
        /// Used both as the namespace in the generated source and as the output file name.
        /// </summary>
        public const string ClassNamespace = "QuabeRa.Builder.Client.UI";

        /// <summary>
        /// Prefixed to an editor name from Kinds; for example, Memo gives
        /// QuabeRa.Desktop.Common.MemoPropertyEditorBrirera.
        /// </summary>
        private const string Editors = "QuabeRa.Desktop.Common.";

        /// <summary>
        /// A property kind's type and its editor when the type's default editor is not it
        /// </summary>
        private static readonly Dictionary<string, string[]> Kinds = new Dictionary<string, string[]>
        {
            { "Color", new[] { "System.Drawing.Color", null } },
            { "CalenderDateTime", new[] { "System.DateTime", null } },
            { "Date", new[] { "System.DateTime", "DatePropertyEditorBrirera" } },
            { "Year", new[] { "System.DateTime", "YearPropertyEditorBrirera" } },
            { "MonthYear", new[] { "System.DateTime", "MonthYearPropertyEditorBrirera" } },
            { "Currency", new[] { "decimal", "CurrencyPropertyEditorBrirera" } },
            { "Percentage", new[] { "decimal", "PercentagePropertyEditorBrirera" } },
            { "Decimal", new[] { "decimal", "DecimalPropertyEditorBrirera" } },
            { "Float", new[] { "float", null } },
            { "Combo", new[] { "string", "ComboPropertyEditorBrirera" } },
            { "RadioButton", new[] { "string", "RadioButtonPropertyEditorBrirera" } },
            { "Directory", new[] { "string", "DirectoryPropertyEditorBrirera" } },
            { "FilePath", new[] { "string", "FilePathEditorBrirera" } },
            { "EmailAddress", new[] { "string", "EmailAddressPropertyEditorBrirera" } },
            { "Website", new[] { "string", "WebsitePropertyEditorBrirera" } },
            { "WebsiteUrl", new[] { "string", "WebsiteUrlPropertyEditorBrirera" } },
            { "IP", new[] { "string", "IPPropertyEditorBrirera" } },
            { "Enum", new string[2] },
            { "FileData", new[] { "DevExpress.Persistent.BaseImpl.FileData", null } },
            { "Lookup", new string[2] },
            { "GeneratedClassType", new[] { "System.Type", null } },
            { "Memo", new[] { "string", "MemoPropertyEditorBrirera" } },
            { "TimeSpan", new[] { "System.TimeSpan", null } },
            { "Toggle", new[] { "bool", "TogglePropertyEditorBrirera" } },
            { "Rating", new[] { "int", "RatingPropertyEditorBrirera" } },
            { "Picture", new[] { "System.Drawing.Image", "PicturePropertyEditor" } },
            { "Graphic", new[] { "System.Drawing.Image", "GraphicPropertyEditorBrirera" } }
        };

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
                // Only spaces are removed, so "Sales Order" becomes SalesOrder. Two forms whose
                // names differ only by spaces give the same class, and the compile fails.
                string className = form.Name.Replace(" ", "");
                if (form is DatabaseFormObject)
                {
                    // API classes get the form's Id as the attribute argument and plain string
                    // auto-properties, with no session constructor.
                    code.AppendLine("[QuabeRa.Core.Attributes.DatabaseApi(\"" + form.Id + "\")] public class " + className + " : QuabeRa.Core.BusinessObjects.ApiObject {");
                    foreach (string name in form.Properties.Select(p => p.PropertyName.Replace(" ", "")))
                    {
                        code.AppendFormat("public string {0} {{ get; set; }}", name).AppendLine();
                    }
                    code.AppendLine("}");
                    continue;
                }
                code.AppendLine("public class " + className + " : QuabeRa.Core.BusinessObjects.TigerObjectBase {");
                // XPO persistent classes are built with a Session, so each generated class passes
                // one to TigerObjectBase.
                code.AppendLine("public " + className + "(DevExpress.Xpo.Session session) : base(session) { }");
                foreach (FormPropertyObject property in form.Properties)
                {
                    string name = property.PropertyName.Replace(" ", "");
                    string[] kind;
                    // A null PropertyType is looked up as the empty string, because Dictionary
                    // throws on a null key; no entry exists for it, so kind stays null.
                    Kinds.TryGetValue(property.PropertyType ?? string.Empty, out kind);
                    // An unknown kind gives string, and a listed kind gives its type. Lookup and
                    // Enum have no type: Lookup uses the form's own class, and Enum uses a nested
                    // enum named after the property, so property Status gives StatusKind.
                    string type = kind == null ? "string" : kind[0] ?? (property.PropertyType == "Lookup" ? className : name + "Kind");
                    if (property.PropertyType == "Enum")
                    {
                        // Each caption loses every non-word character, so "In progress" becomes
                        // Inprogress; with no items, the enum gets the single member None.
                        code.AppendFormat("public enum {0} {{ {1} }}", type, string.Join(", ", property.PropertyItems.Select(i => Regex.Replace(i.Caption, @"\W", "")).DefaultIfEmpty("None"))).AppendLine();
                    }
                    // The attribute is emitted only when the kind names an editor, for example for
                    // Date but not for Color.
                    string editor = kind != null && kind[1] != null ? "[DevExpress.ExpressApp.Model.ModelDefault(\"PropertyEditorType\", \"" + Editors + kind[1] + "\")] " : "";
                    // Emits a backing field _Name and a property whose setter calls
                    // SetPropertyValue, so XPO sees the change. In the format, {0} is the name,
                    // {1} the type and {2} the attribute.
                    code.AppendFormat("private {1} _{0}; {2}public {1} {0} {{ get {{ return _{0}; }} set {{ SetPropertyValue(\"{0}\", ref _{0}, value); }} }}", name, type, editor).AppendLine();
                }
                code.AppendLine("}");
            }
            code.AppendLine("}");

            // Each call gets its own folder, named by a Guid without dashes, so repeated builds
            // never write the same output file.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            // GenerateInMemory loads the compiled assembly directly, and OutputAssembly gives it
            // the namespace's name.
            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll" }) { GenerateInMemory = true, OutputAssembly = Path.Combine(folder, ClassNamespace + ".dll") };
            // Referenced by file location, so the compiler uses the same assemblies that this
            // program has loaded.
            parameters.ReferencedAssemblies.Add(typeof(TigerObjectBase).Assembly.Location);
            parameters.ReferencedAssemblies.Add(typeof(Session).Assembly.Location);
            parameters.ReferencedAssemblies.Add(typeof(FileData).Assembly.Location);
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                CompilerResults results = provider.CompileAssemblyFromSource(parameters, code.ToString());
                // Warnings alone do not stop the build; only error texts are joined, separated by
                // semicolons, into the message.
                if (results.Errors.HasErrors)
                {
                    throw new InvalidOperationException("The software's classes do not compile: " + string.Join("; ", results.Errors.Cast<CompilerError>().Select(e => e.ErrorText)));
                }
                return results.CompiledAssembly;
            }
        }
    }
}
