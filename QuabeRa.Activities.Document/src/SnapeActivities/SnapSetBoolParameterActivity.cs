/*
 * Sets one named boolean parameter on a SnapReportItem. The report, name and value are read from
 * the context and passed to SetParameter, so the change stays on the same report object for a
 * later print activity.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.SnapeActivities
{
    [ActivityAttribute("Set SnapReport Bool Parameter")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class SnapSetBoolParameterActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<SnapReportItem> Document { get; set; }

        [RequiredArgument]
        public InArgument<string> Name { get; set; }

        /// <summary>
        /// Although bool has a default value, RequiredArgument still makes validation demand that
        /// this argument be bound.
        /// </summary>
        [RequiredArgument]
        public InArgument<bool> Value { get; set; }

        public SnapSetBoolParameterActivity()
        {
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var document = Document.Get(context);
            var name = Name.Get(context);
            var value = Value.Get(context);
            document.SetParameter(name, value);
        }
    }
}
