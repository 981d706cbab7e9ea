// Stand-in for DevExpress WinForms: shows its edit value as a link; a click on it raises the settings' Click.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class HyperLinkEdit : BaseEdit
    {
        readonly LinkLabel link = new LinkLabel();

        public HyperLinkEdit()
        {
            link.Dock = DockStyle.Fill;
            link.TextAlign = ContentAlignment.MiddleLeft;
            // A click only raises the settings' Click. DevExpress also raises OpenLink and, unless
            // that is handled, starts the link's target.
            link.LinkClicked += (s, e) => Properties.RaiseClick(this);
            Controls.Add(link);
            Size = new Size(100, 20);
        }

        public new RepositoryItemHyperLinkEdit Properties
        {
            get { return (RepositoryItemHyperLinkEdit)base.Properties; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemHyperLinkEdit();
        }

        protected override void OnPropertiesChanged()
        {
            if (Properties.Appearance.Options.UseFont && Properties.Appearance.Font != null)
            {
                link.Font = Properties.Appearance.Font;
            }
        }

        public override string Text
        {
            get { return link.Text; }
            set { EditValue = value; }
        }

        protected override void ShowEditValue(object value)
        {
            link.Text = value == null ? string.Empty : Convert.ToString(value);
        }
    }
}
