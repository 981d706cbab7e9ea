/*
 * Looks up one persisted object of type T through the object space that the workflow host
 * registers under "AutomationObjectSpace", and returns it wrapped in a DocumentItem. The criteria
 * text is first filled in from an optional ParameterList, then parsed and passed to FindObject. A
 * missing object space or no matching object stops execution with an exception.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.ComponentModel;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Utils;
using DevExpress.Xpo;
using QuabeRa.Activities.Common;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Controllers;
using QuabeRa.Data.Interfaces;
using QuabeRa.Utils.Extensions;
namespace QuabeRa.Activities.Document.DocumentActivities
{
    [ActivityAttribute("Find Document")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class FindDocumentActivity<T> : NativeActivity<DocumentItem>
    {
        /// <summary>
        /// Browsable(false) hides this from the property grid, yet workflow validation still
        /// requires it to be bound.
        /// </summary>
        [Browsable(false)]
        [RequiredArgument]
        public InArgument<string> Criteria { get; set; }

        /// <summary>
        /// Optional; when it is unbound or null, the criteria text is parsed unchanged.
        /// </summary>
        public InArgument<ParameterList> Parameters { get; set; }

        public FindDocumentActivity()
        {
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Properties.Find returns null when no enclosing scope registered this name, and the
            // guard below then throws.
            IObjectSpace objectSpace = (IObjectSpace)context.Properties.Find("AutomationObjectSpace");
            Guard.ArgumentNotNull(objectSpace, "IObjectSpace");

            string filter = Criteria.Get(context);
            var parameters = Parameters.Get(context);

            Session session = ((IObjectSession)objectSpace).Session;

            // Each "{Name}" or "'{Name}'" token in the criteria text is replaced by the parameter
            // value as a criteria constant; entries with an empty name or value are skipped,
            // leaving their token in place. Example: "Code = '{c}'" with c=A7 becomes "Code = 'A7'".
            if (parameters != null)
            {
                foreach (Parameter p in parameters)
                {
                    if (!String.IsNullOrEmpty(p.Name) && !String.IsNullOrEmpty(p.Value))
                    {
                        String placeholder = "{" + p.Name + "}";
                        String value = new OperandValue(p.Value).ToString();
                        // The quoted form is replaced first because the value's literal already
                        // carries quotes: "'{c}'" becomes "'A7'", while replacing the bare token
                        // first would leave "''A7''".
                        filter = filter.Replace("'" + placeholder + "'", value).Replace(placeholder, value);
                    }
                }
            }

            T documentObject = objectSpace.FindObject<T>(CriteriaOperator.Parse(filter));
            if (documentObject == null)
                throw new Exception("Document not found");

            DocumentItem docItem =
                new DocumentItem((DocumentObject)Convert.ChangeType(documentObject, typeof(DocumentObject)));

            Result.Set(context, docItem);
        }
    }

}
