/*
 * Ribbon commands for the form editor, each forwarding Execute to one IFormViewModel method. Save
 * is enabled only while the view model reports unsaved changes. The Show commands, for editors,
 * browsers, banners, text and hyperlinks, are always enabled and ask the view model to show that
 * kind of element.
 */
using Brander.Interfaces;

namespace Brander.Commands
{
    /// <summary>
    /// Enabled only while NeedSave is true, like the list-level Save command, so saving with
    /// nothing changed is not offered.
    /// </summary>
    public class FormSaveCommand : FormCommandBase
    {
        public FormSaveCommand(IFormViewModel viewModel) : base(viewModel)
        {
        }

        public override string ImageName
        {
            get { return "save"; }
        }
        public override string Caption
        {
            get { return "Save"; }
        }

        public override bool CanExecute()
        {
            return Control.NeedSave;
        }

        public override void Execute()
        {
            Control.Save();
        }
    }

    /// <summary>
    /// Always enabled. It asks the form view model to show its editors.
    /// </summary>
    public class FormShowEditorsCommand : FormCommandBase
    {
        public FormShowEditorsCommand(IFormViewModel viewModel) : base(viewModel)
        {
        }

        public override string ImageName
        {
            get { return "editoredit"; }
        }
        public override string Caption
        {
            get { return "Editors"; }
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
            Control.ShowEditors();
        }
    }

    /// <summary>
    /// Always enabled. It asks the form view model to show its browser elements.
    /// </summary>
    public class FormShowBrowsersCommand : FormCommandBase
    {
        public FormShowBrowsersCommand(IFormViewModel viewModel) : base(viewModel)
        {
        }

        public override string ImageName
        {
            get { return "staticbrowser"; }
        }
        public override string Caption
        {
            get { return "Browsers"; }
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
            Control.ShowBrowsers();
        }
    }

    /// <summary>
    /// Always enabled. It asks the form view model to show its banner elements.
    /// </summary>
    public class FormShowBannersCommand : FormCommandBase
    {
        public FormShowBannersCommand(IFormViewModel viewModel) : base(viewModel)
        {
        }

        public override string ImageName
        {
            get { return "staticbanner"; }
        }
        public override string Caption
        {
            get { return "Banners"; }
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
            Control.ShowBanners();
        }
    }

    /// <summary>
    /// Labelled "Text", but Execute calls ShowTextCaptions on the view model.
    /// </summary>
    public class FormShowRichTextCommand : FormCommandBase
    {
        public FormShowRichTextCommand(IFormViewModel viewModel) : base(viewModel)
        {
        }

        public override string ImageName
        {
            get { return "statictext"; }
        }
        public override string Caption
        {
            get { return "Text"; }
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
            Control.ShowTextCaptions();
        }
    }

    /// <summary>
    /// Always enabled. It asks the form view model to show its hyperlink elements.
    /// </summary>
    public class FormShowHyperlinksCommand : FormCommandBase
    {
        public FormShowHyperlinksCommand(IFormViewModel viewModel) : base(viewModel)
        {
        }

        public override string ImageName
        {
            get { return "statichyperlink"; }
        }
        public override string Caption
        {
            get { return "Hyperlinks"; }
        }

        public override bool CanExecute()
        {
            return true;
        }

        public override void Execute()
        {
            Control.ShowHyperlinks();
        }
    }
}
