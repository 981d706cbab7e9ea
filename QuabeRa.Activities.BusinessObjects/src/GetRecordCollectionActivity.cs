/*
 * Builds a record collection of T filtered by a criteria string. Named placeholders are first
 * filled from an optional parameter list, the same way Find Record by Criteria fills them. A
 * criteria that is empty after substitution yields the unfiltered collection.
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

using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Xpo;
using System.ComponentModel;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using QuabeRa.Activities.Common.BusinessObjects;
using QuabeRa.Activities.Common;

namespace QuabeRa.Activities.BusinessObjects
{
    [Activity("Get Records", ActivityGroupEnum.GroupName.Utilities)]
    [DefaultTypeArgument(typeof(string))]
    public sealed class GetRecordCollectionActivity<T> : ObjectSpaceActivity<RecordCollection<T>> where T : class
    {
        public GetRecordCollectionActivity()
        {
            DisplayName = GetType().GetAttribute<ActivityAttribute>().Name;
        }

        [Browsable(false)]
        [RequiredArgument]
        public InArgument<string> Criteria { get; set; }


        public InArgument<ParameterList> Parameters { get; set; }
        protected override void Execute(NativeActivityContext context)
        {
            var criteria = Criteria.Get(context);
            var objectSpace = GetObjectSpace(context);
            var parameters = Parameters.Get(context);
            var session = ((IObjectSession)objectSpace).Session;
            if (parameters != null)
            {
                foreach (var p in parameters)
                {
                    // Empty names or values are skipped, so their {Name} placeholders stay in the
                    // criteria text. A placeholder, quoted or not, takes the value as a constant.
                    if (!string.IsNullOrEmpty(p.Name) && !string.IsNullOrEmpty(p.Value))
                    {
                        var placeholder = "{" + p.Name + "}";
                        var value = new OperandValue(p.Value).ToString();
                        // Quoted placeholders go first because the value brings its own quotes.
                        // With Status = '{S}' and S = Open, the text becomes Status = 'Open'.
                        // After a replacement the placeholder is gone, so a duplicate name later
                        // in the list has no effect.
                        criteria = criteria.Replace("'" + placeholder + "'", value).Replace(placeholder, value);
                    }
                }
            }
            RecordCollection<T> list;
            // The check runs on the substituted text. A null or empty Criteria skips parsing and
            // gives the collection built from the session alone.
            if (string.IsNullOrEmpty(criteria))
            {
                list = new RecordCollection<T>(session);
            }
            else
            {
                CriteriaOperator crit = CriteriaOperator.Parse(criteria);
                list = new RecordCollection<T>(session, crit);
            }
            Result.Set(context, list);
        }
    }
}
