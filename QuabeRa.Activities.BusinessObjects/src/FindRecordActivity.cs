/*
 * Finds one persistent object of type T that matches a criteria string, after filling named
 * placeholders in that string from an optional parameter list. The text is parsed into a criteria
 * operator and passed to the object space. A missing match is an error rather than a null result.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Activities.Common.Enums;
using QuabeRa.Utils.Extensions;
using QuabeRa.Utils.Interfaces;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Core.Interfaces;
using QuabeRa.Data.Interfaces;
using System;

using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Xpo;
using System.ComponentModel;
using QuabeRa.Activities.Common;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Find Record by Criteria",ActivityGroupEnum.GroupName.Utilities)]
    [DefaultTypeArgument(typeof(string))]
    public class FindRecordActivity<T> : ObjectSpaceActivity<T> where T : class
    {
        public FindRecordActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        [Browsable(false)]
        [RequiredArgument]
        public InArgument<string> Criteria { get; set; }

       
        public InArgument<ParameterList> Parameters { get; set; }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
        }
        protected override void Execute(NativeActivityContext context)
        {
            var criteria = Criteria.Get(context);
            var objectSpace = GetObjectSpace(context);
            var parameters = Parameters.Get(context);
            var session = ((IObjectSession)objectSpace).Session;
            if (parameters != null)
            {
                // Each placeholder written as {Name} or '{Name}' is replaced by the parameter's
                // text as a criteria constant, so the value is never read as criteria syntax.
                // Example: "Amount > {Min}" with Min = "100" becomes "Amount > '100'".
                foreach (var p in parameters)
                {
                    if (!string.IsNullOrEmpty(p.Name) && !string.IsNullOrEmpty(p.Value))
                    {
                        var placeholder = "{" + p.Name + "}";
                        var value = new OperandValue(p.Value).ToString();
                        // The quoted form is replaced first because the value already carries its
                        // own quotes. With Status = '{S}' and S = Open, the result is Status =
                        // 'Open', not Status = ''Open''. Once replaced, a placeholder is gone, so
                        // a later parameter with the same name changes nothing.
                        criteria = criteria.Replace("'" + placeholder + "'", value).Replace(placeholder, value);
                    }
                }
            }
            CriteriaOperator crit = CriteriaOperator.Parse(criteria);
            // The first object matching the criteria is returned. No sort is given, so which
            // object comes first when several match is not fixed here.
            var record = objectSpace.FindObject<T>(crit);
            if (record == null)
            {
                throw new Exception("Record not found");
            }
            Result.Set(context, record);
        }
    }
}
