/*
 * Hosts a ribbon of form commands, an image editor for the form's picture and a layout of the
 * brand's Form items built by a LayoutBuilder. A SaveObjectEvent for a FormObject rebuilds that
 * layout, and closing the form unregisters the listener and disposes the command manager and the
 * builder.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Mvvm;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Brander.BusinessObjects;
using Brander.Builder;
using Brander.Commands;
using Brander.Editors;
using Brander.Services;
using Brander.ViewModels;
using QuabeRa.Commands;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Utils;
using QuabeRa.Utils.Events;

namespace Brander.Forms
{
    /// <summary>
    /// Brands one form of a software: its image, its editors, and the brand's static items shown
    /// on forms, in the layout the brand keeps for them
    /// </summary>
    public class FormBrandingForm : XtraForm, IEventListener<SaveObjectEvent>
    {
        private readonly FormViewModel viewModel;
        private readonly CommandManager commandManager;
        private readonly RibbonControl ribbon = new RibbonControl { Dock = DockStyle.Top };
        /// <summary>
        /// This editor is docked to the left under the ribbon; the layout fills the rest of the
        /// window.
        /// </summary>
        private readonly FormImageEditor imageEditor = new FormImageEditor { Dock = DockStyle.Left, Width = 120, SizeMode = PictureBoxSizeMode.CenterImage };
        /// <summary>
        /// The layout and builder are replaced together each time BuildLayout runs, so they always
        /// belong to one another.
        /// </summary>
        private LayoutControl layout;
        private LayoutBuilder builder;

        public FormBrandingForm(FormObject form)
        {
            Text = form.Name;
            Size = new Size(900, 600);
            StartPosition = FormStartPosition.CenterParent;
            // The view model gets this form as its owner and the FormObject as its parameter, and
            // every command is built on it.
            viewModel = new FormViewModel(this);
            ((ISupportParameter)viewModel).Parameter = form;

            RibbonPage page = new RibbonPage { Text = "Form" };
            RibbonPageGroup group = new RibbonPageGroup { Text = "Branding" };
            page.Groups.Add(group);
            ribbon.Pages.Add(page);
            // Bind uses the command manager, so it has to exist before the first Bind call.
            commandManager = new CommandManager(viewModel);
            Bind(group, new FormSaveCommand(viewModel));
            Bind(group, new FormShowEditorsCommand(viewModel));
            Bind(group, new FormShowBrowsersCommand(viewModel));
            Bind(group, new FormShowBannersCommand(viewModel));
            Bind(group, new FormShowRichTextCommand(viewModel));
            Bind(group, new FormShowHyperlinksCommand(viewModel));
            BarButtonItem layoutItem = new BarButtonItem { Caption = "Layout" };
            // The Layout button has no command behind it; its click calls CustomizeLayout
            // directly.
            layoutItem.ItemClick += (sender, e) => CustomizeLayout();
            ribbon.Items.Add(layoutItem);
            group.ItemLinks.Add(layoutItem);

            imageEditor.FormImage = new FormImage { ImageName = form.FormImageName, Image = form.FormImage };
            // Each change to the editor copies both the name and the image onto the FormObject. A
            // library pick can therefore set a name with no picture.
            imageEditor.PropertyChanged += (sender, e) =>
            {
                form.FormImageName = imageEditor.FormImage.ImageName;
                form.FormImage = imageEditor.FormImage.Image;
            };
            Controls.Add(imageEditor);
            // The ribbon is added last, so it docks first at the very top and the image editor
            // sits beneath it on the left.
            Controls.Add(ribbon);
            BuildLayout();
            // Registering routes SaveObjectEvent messages to Handle until OnFormClosed unregisters
            // this form.
            EventPublisher.RegisterListener(this);
        }

        private void Bind(RibbonPageGroup group, FormCommandBase command)
        {
            // Each command gets its own button, which is added both to the ribbon's items and to
            // the group's links; the command manager then drives the button.
            BarButtonItem item = new BarButtonItem();
            ribbon.Items.Add(item);
            group.ItemLinks.Add(item);
            commandManager.Bind(command, item);
        }

        /// <summary>
        /// Places the brand's static items for forms anew
        /// </summary>
        private void BuildLayout()
        {
            // On a rebuild, the old layout is taken off the form and disposed together with its
            // builder before the new pair is made.
            if (layout != null)
            {
                Controls.Remove(layout);
                builder.Dispose();
                layout.Dispose();
            }
            layout = new LayoutControl { Dock = DockStyle.Fill };
            Controls.Add(layout);
            // BringToFront makes the Fill layout the last control laid out, so it takes only the
            // space the ribbon and image editor leave.
            layout.BringToFront();
            builder = new LayoutBuilder(BrandingService.Instance.BrandingObject);
            // Only the brand's items with WindowType Form are placed.
            builder.SetLayout(layout, WindowDisplayType.Form);
        }

        /// <summary>
        /// Lets the user arrange the items, then keeps the arrangement with the brand
        /// </summary>
        private void CustomizeLayout()
        {
            builder.ShowCustomization();
            builder.SaveLayout();
            // SaveLayout is called before the commit, so the commit stores the arrangement just
            // taken.
            BrandingService.Instance.BrandingObject.CommitChanges();
        }

        public void Handle(SaveObjectEvent message)
        {
            // Saves of any other object type leave the layout as it is.
            if (message.ObjectType == typeof(FormObject))
            {
                BuildLayout();
            }
        }

        /// <summary>
        /// The view model is not disposed: it would dispose the project's session, which the form
        /// belongs to
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The listener is unregistered first, so a save event can no longer rebuild the layout
            // while the form is closing.
            EventPublisher.UnregisterListener(this);
            commandManager.Dispose();
            // Only the builder is disposed explicitly; the layout is a child control and is
            // disposed with the form.
            builder.Dispose();
            base.OnFormClosed(e);
        }
    }
}
