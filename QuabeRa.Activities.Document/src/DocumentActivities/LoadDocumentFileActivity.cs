/*
 * Loads a file into an existing DocumentItem. At run time the bound document and path are read and
 * the path is handed to LoadFile, so the same document object carries the loaded content to later
 * steps, and nothing is returned.
 */
using QuabeRa.Activities.Common.Attributes;
using System.Activities;
using System.Activities.Presentation;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Activities.Document.DocumentActivities
{
    [ActivityAttribute("Load Document File")]
    [ActivityDesignerOptions(AllowDrillIn = false)]
    public sealed class LoadDocumentFileActivity : NativeActivity
    {
        [RequiredArgument]
        public InArgument<DocumentItem> Document { get; set; }

        /// <summary>
        /// The path string is passed unchanged to LoadFile.
        /// </summary>
        [RequiredArgument]
        public InArgument<string> File { get; set; }

        public LoadDocumentFileActivity()
        {
            DisplayName = this.GetType().GetAttribute<ActivityAttribute>().Name;
        }

        protected override void Execute(NativeActivityContext context)
        {
            var document = Document.Get(context);
            var file = File.Get(context);
            document.LoadFile(file);
        }
    }
}
