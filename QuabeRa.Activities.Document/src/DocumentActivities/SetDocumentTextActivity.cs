/*
 * Replaces a DocumentItem's plain text by assigning the bound string to its Text property. This
 * differs from the append activity, which calls AppendText instead, and it returns nothing.
 */
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Activities.Common.Attributes;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.DocumentActivities
{
    [ActivityAttribute("Set Document Text")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class SetDocumentTextActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<DocumentItem> Document { get; set; }

        /// <summary>
        /// Required, so validation rejects the activity while this argument is unbound.
        /// </summary>
        [RequiredArgument]
        public InArgument<string> Value { get; set; }

        public SetDocumentTextActivity()
        {
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var document = Document.Get(context);
            var value = Value.Get(context);
            document.Text = value;
        }
    }
}
