// Stand-in for DevExpress WinForms: shows one bar item link as tool strip items (a button, a drop-down, or an
// editor host) kept up to date with the item; a click on them clicks the item.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
    internal class BarItemView : IDisposable
    {
        readonly BarItem item;
        readonly BarItemLink link;
        readonly bool large;
        readonly ToolStripItem main;
        readonly ToolStripLabel label;
        readonly BaseEdit editor;
        readonly List<BarItemView> children = new List<BarItemView>();

        public BarItemView(BarItemLink link, bool large)
        {
            this.link = link;
            this.item = link.Item;
            this.large = large;
            Items = new List<ToolStripItem>();
            BarEditItem editItem = item as BarEditItem;
            if (editItem != null)
            {
                label = new ToolStripLabel();
                Items.Add(label);
                editor = editItem.Edit == null ? null : editItem.Edit.CreateEditor();
                if (editor == null)
                {
                    editor = new TextEdit();
                }
                editor.Width = editItem.EditWidth > 0 ? editItem.EditWidth : 100;
                editor.EditValueChanged += (s, e) => editItem.EditValue = editor.EditValue;
                ToolStripControlHost host = new ToolStripControlHost(editor);
                host.AutoSize = false;
                host.Size = new Size(editor.Width, Math.Max(editor.Height, 22));
                main = host;
            }
            else if (item is BarSubItem || item is SkinRibbonGalleryBarItem)
            {
                ToolStripDropDownButton button = new ToolStripDropDownButton();
                button.DropDownOpening += (s, e) => FillDropDown(button);
                button.DropDownItems.Add(new ToolStripMenuItem());
                main = button;
            }
            else
            {
                main = new ToolStripButton();
                main.Click += (s, e) => item.OnClick(link);
            }
            Items.Add(main);
            item.Changed += ItemChanged;
            Update();
        }

        public List<ToolStripItem> Items { get; private set; }

        void ItemChanged(object sender, EventArgs e)
        {
            Update();
        }

        void Update()
        {
            bool visible = item.Visibility == BarItemVisibility.Always || item.Visibility == BarItemVisibility.OnlyInRuntime;
            foreach (ToolStripItem toolItem in Items)
            {
                toolItem.Visible = visible;
                toolItem.Enabled = item.Enabled;
            }
            if (label != null)
            {
                label.Text = item.Caption;
                label.Visible = visible && !string.IsNullOrEmpty(item.Caption);
                editor.EditValue = ((BarEditItem)item).EditValue;
                return;
            }
            bool largeStyle = large && (item.RibbonStyle & RibbonItemStyles.Large) != 0;
            Image image = largeStyle ? item.ImageOptions.LargeImage ?? item.ImageOptions.Image : item.ImageOptions.Image ?? item.ImageOptions.LargeImage;
            main.Text = item.Caption;
            main.Image = image;
            main.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            main.TextImageRelation = largeStyle ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            main.ImageScaling = ToolStripItemImageScaling.None;
            ToolStripButton button = main as ToolStripButton;
            BarCheckItem check = item as BarCheckItem;
            if (button != null && check != null)
            {
                button.Checked = check.Checked;
            }
        }

        void FillDropDown(ToolStripDropDownButton button)
        {
            DisposeChildren();
            button.DropDownItems.Clear();
            BarSubItem sub = item as BarSubItem;
            if (sub != null)
            {
                // Each entry's PaintStyle and UserDefine are ignored here, though in DevExpress
                // they set how that link paints.
                foreach (LinkPersistInfo info in sub.LinksPersistInfo)
                {
                    BarItemView child = new BarItemView(new BarItemLink(info.Item), false);
                    children.Add(child);
                    button.DropDownItems.AddRange(child.Items.ToArray());
                }
                return;
            }
            // The skin gallery is a plain menu of skin names here, with the current skin checked;
            // DevExpress shows a gallery of skin preview images.
            foreach (SkinContainer skin in SkinManager.Default.Skins)
            {
                string name = skin.SkinName;
                ToolStripMenuItem menuItem = new ToolStripMenuItem(name);
                menuItem.Checked = name == UserLookAndFeel.Default.SkinName;
                menuItem.Click += (s, e) =>
                {
                    UserLookAndFeel.Default.SkinName = name;
                    item.OnClick(link);
                };
                button.DropDownItems.Add(menuItem);
            }
        }

        void DisposeChildren()
        {
            foreach (BarItemView child in children)
            {
                child.Dispose();
            }
            children.Clear();
        }

        public void Dispose()
        {
            item.Changed -= ItemChanged;
            DisposeChildren();
        }
    }
}
