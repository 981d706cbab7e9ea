/*
 * Finds one stored Snap report with a criteria string and returns it as a new SnapReportItem whose
 * document is already loaded. {Name} placeholders in the criteria are filled from an optional
 * parameter list before the string is parsed. A missing "AutomationObjectSpace" execution
 * property, or a criteria that matches no report, stops the activity with an exception.
 */
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Utils;
using DevExpress.Xpo;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.ComponentModel;
using QuabeRa.Activities.Common;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Data.Interfaces;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.SnapeActivities
{
    [ActivityAttribute("Find SnapReport")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class FindSnapReportActivity : NativeActivity<SnapReportItem>
    {
        [Browsable(false)]
        [RequiredArgument]
        public InArgument<string> Criteria { get; set; }
        public InArgument<ParameterList> Parameters { get; set; }
        public FindSnapReportActivity()
        {
            this.DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // The object space comes from the workflow's execution properties, not from an
            // argument. Guard throws when it is absent or of another type.
            IObjectSpace automationObjectSpace = context.Properties.Find("AutomationObjectSpace") as IObjectSpace;
            Guard.ArgumentNotNull(automationObjectSpace, "IObjectSpace");
            string criteria = Criteria.Get(context);
            ParameterList parameters = Parameters.Get(context);
            var session = ((IObjectSession)automationObjectSpace).Session;
            if (parameters != null)
            {
                foreach (Parameter parameter in parameters)
                {
                    // Entries with an empty name or value are skipped, so their placeholders stay
                    // in the text and reach the parser as written.
                    if (!string.IsNullOrEmpty(parameter.Name) && !string.IsNullOrEmpty(parameter.Value))
                    {
                        // Replaces every {Name} or '{Name}' occurrence by the value as a criteria
                        // constant, so with Name "Code" and Value "A1", "Code = {Code}" becomes
                        // "Code = 'A1'".
                        string placeholder = "{" + parameter.Name + "}";
                        string value = new OperandValue(parameter.Value).ToString();
                        // The quoted form is replaced first. With Value "A1", "'{Code}'" becomes
                        // "'A1'", whereas replacing only the bare placeholder would give "''A1''".
                        criteria = criteria.Replace("'" + placeholder + "'", value).Replace(placeholder, value);
                    }
                }
            }
            // CriteriaOperator.Parse throws on text it cannot parse, for example a leftover
            // unfilled placeholder.
            SnapReportObject report = automationObjectSpace.FindObject<SnapReportObject>(CriteriaOperator.Parse(criteria));
            if (report == null)
            {
                throw new System.Exception("Snap Report not found");
            }
            this.Result.Set(context, new SnapReportItem(report));
        }
    }
}
