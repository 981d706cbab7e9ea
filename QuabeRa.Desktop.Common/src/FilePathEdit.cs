/*
 * A DevExpress button editor that holds a file path as its text. Two buttons on the left fill that
 * text: one from an open-file dialog and one from a save-file dialog. The text is drawn blue and
 * underlined like a link. Mouse moves over the inner text box switch the cursor to a hand while
 * the pointer is over the text. A click with the hand cursor showing starts the file if it exists.
 * The companion repository item registers the editor/item pair in the DevExpress editor registry
 * under one name. Both static constructors call Register, which checks the registry first, so the
 * entry is added once whichever class loads first.
 */
namespace QuabeRa.Desktop.Common
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.ExpressApp.Win.Utils;
    using DevExpress.Persistent.Base;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraEditors.Repository;

    [ToolboxItem(false)]
    public class FilePathEdit : ButtonEdit
    {
        /// <summary>
        /// Registration runs before the first instance is built, so the name returned by
        /// EditorTypeName is already known to the registry when the base constructor creates the
        /// properties object.
        /// </summary>
        static FilePathEdit()
        {
            RepositoryFilePathEdit.Register();
        }

        public FilePathEdit()
        {
            // Clear drops any buttons set up by default, so indexes 0 and 1 below point at the two
            // buttons added here: open first, then new.
            this.Properties.Buttons.Clear();
            this.Properties.Buttons.Add(new EditorButton());
            var openButton = this.Properties.Buttons[0];
            openButton.Kind = ButtonPredefines.Glyph;
            openButton.IsLeft = true;
            openButton.Image = QuabeRa.Desktop.Common.Properties.Resources.open_16x16;
            openButton.Click += openBtn_Click;

            this.Properties.Buttons.Add(new EditorButton());
            var newButton = this.Properties.Buttons[1];
            newButton.Kind = ButtonPredefines.Glyph;
            newButton.IsLeft = true;
            newButton.Image = QuabeRa.Desktop.Common.Properties.Resources.new_16x16;
            newButton.Click += newBtn_Click;

            this.MaskBox.MouseMove += MaskBox_MouseMove;
            this.MaskBox.MouseEnter += MaskBox_MouseEnter;
            this.MaskBox.MouseLeave += MaskBox_MouseLeave;

            // The helper wraps the inner text box; this class uses it only in MaskBox_MouseLeave.
            this.cursorHelper = new ControlCursorHelper(this.MaskBox);
            this.Properties.Appearance.ForeColor = Color.Blue;
            this.Properties.Appearance.Font = new Font(this.Properties.Appearance.Font, FontStyle.Underline);
        }

        private ControlCursorHelper cursorHelper;

        private void MaskBox_MouseLeave(object sender, EventArgs e)
        {
            cursorHelper.Restore();
        }

        private void MaskBox_MouseEnter(object sender, EventArgs e)
        {
        }

        private void MaskBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.MaskBox != null)
            {
                float width;
                // The width of the current text is measured in the editor's font and compared with
                // the pointer position. The graphics object is disposed right after measuring.
                using (var graphics = this.CreateGraphics())
                {
                    width = graphics.MeasureString(this.MaskBox.MaskBoxText,
                                this.ViewInfo.Appearance.Font).Width;
                }

                // e.X is relative to the text box. With text 120 px wide, a pointer at x = 80 with
                // no button held gets the hand; at x = 150, or with a button held for selecting,
                // it gets the I-beam.
                if (e.X < width)
                {
                    if (e.Button == MouseButtons.None)
                    {
                        this.MaskBox.Cursor = Cursors.Hand;
                    }
                    else
                    {
                        this.MaskBox.Cursor = Cursors.IBeam;
                    }
                }
                else
                {
                    this.MaskBox.Cursor = Cursors.IBeam;
                }
            }
            
        }

        protected override void OnClick(EventArgs e)
        {
            if (MaskBox != null)
            {
                // The cursor set by the last MouseMove decides whether the click landed on the
                // text, so a click on empty space or during a drag does not open anything.
                if (this.MaskBox.Cursor == Cursors.Hand)
                {
                    OpenFile();
                }
            }

            base.OnClick(e);
        }

        private void newBtn_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog openFileDialog = new SaveFileDialog())
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.Text = openFileDialog.FileName;
                }
            }

            // The cursor is reset whether or not the dialog was confirmed; the next MouseMove sets
            // it again.
            this.MaskBox.Cursor = Cursors.Default;
        }

        private void openBtn_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    this.Text = openFileDialog.FileName;
                }
            }

            this.MaskBox.Cursor = Cursors.Default;
        }

        private void OpenFile()
        {
            // File.Exists returns false for null, empty or missing paths, so nothing is started in
            // those cases.
            if (System.IO.File.Exists(this.Text))
            {
                System.Diagnostics.Process.Start(this.Text);
            }
        }

        public override string EditorTypeName
        {
            get
            {
                return RepositoryFilePathEdit.EditorName;
            }
        }

        /// <summary>
        /// The cast depends on the registry pairing this editor with RepositoryFilePathEdit under
        /// the name from EditorTypeName.
        /// </summary>
        new public RepositoryFilePathEdit Properties
        {
            get { return (RepositoryFilePathEdit)base.Properties; }
        }
    }

    public class RepositoryFilePathEdit : RepositoryItemButtonEdit
    {
        internal static string EditorName
        {
            get
            {
                // The name is the full type name of FilePathEdit, for example
                // "QuabeRa.Desktop.Common.FilePathEdit", shared by the editor and its item.
                return typeof(FilePathEdit).FullName;
            }
        }

        internal static void Register()
        {
            // The Contains check keeps a second call, from the other static constructor, from
            // adding a duplicate entry.
            if (!DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Contains(EditorName))
                DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Add(new DevExpress.XtraEditors.Registrator.EditorClassInfo(EditorName,
                    typeof(FilePathEdit),
                    typeof(RepositoryFilePathEdit),
                    typeof(DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo),
                    new DevExpress.XtraEditors.Drawing.ButtonEditPainter(),
                    true,
                    DevExpress.XtraEditors.Registrator.EditImageIndexes.ButtonEdit,
                    typeof(DevExpress.Accessibility.ButtonEditAccessible)));
        }

        static RepositoryFilePathEdit()
        {
            Register();
        }

        public override string EditorTypeName
        {
            get
            {
                return RepositoryFilePathEdit.EditorName;
            }
        }

        public RepositoryFilePathEdit()
        {
            // The item carries the same blue underlined look as the control constructor sets.
            this.Appearance.ForeColor = Color.Blue;
            this.Appearance.Font = new Font(this.Appearance.Font, FontStyle.Underline);
        }

        public override string GetDisplayText(object editValue)
        {
            // Display text comes from ReflectionHelper instead of the base item's formatting.
            return ReflectionHelper.GetObjectDisplayText(editValue);
        }

    }
}
