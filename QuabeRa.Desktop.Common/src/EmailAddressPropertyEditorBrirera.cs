/*
 * Shows a string member as an e-mail link: blue, underlined text in a button editor whose mask
 * accepts only text that fits an address pattern. EmailAddressDataEdit shows a hand cursor while
 * the pointer is over the text. A click there, or on the button, checks the whole text against the
 * same pattern and then starts a mailto: request. RepositoryEmailAddressDataEdit registers the
 * editor name with DevExpress so that the control's Properties are created as that type. The
 * static constructors of both classes run the same guarded registration.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.ExpressApp.Win.Utils;
using DevExpress.Persistent.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using QuabeRa.Core.Interfaces;
using QuabeRa.Utils;

namespace QuabeRa.Desktop.Common {
    [PropertyEditor(typeof(String), false)]
    public class EmailAddressPropertyEditorBrirera : DXPropertyEditor {
        public EmailAddressPropertyEditorBrirera(Type objectType, IModelMemberViewItem info) : base(objectType, info) { }

        protected override object CreateControlCore() {
            EmailAddressDataEdit edit = new EmailAddressDataEdit();
            edit.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            edit.Enabled = AllowEdit.ResultValue;
            return edit;
        }
        protected override RepositoryItem CreateRepositoryItem() {
            RepositoryEmailAddressDataEdit emailItem = new RepositoryEmailAddressDataEdit();

            emailItem.Appearance.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            emailItem.AppearanceDisabled.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            emailItem.AppearanceFocused.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            emailItem.AppearanceReadOnly.Font = TypeRepository.GetItem<ISoftware>().SystemFont;

            return emailItem;
        }
    }

    [ToolboxItem(false)]
    public class EmailAddressDataEdit : ButtonEdit {
        ControlCursorHelper cursorHelper;
        /// <summary>
        /// The pattern is word characters with optional parts separated by -, + or ., then @, then
        /// a domain containing at least one dot. It is both the input mask and the check in
        /// SendEmail.
        /// </summary>
        Regex reg;

        /// <summary>
        /// Registering before any instance exists lets the base constructor resolve EditorTypeName
        /// to the custom repository item.
        /// </summary>
        static EmailAddressDataEdit() {
            RepositoryEmailAddressDataEdit.Register();
        }
        public EmailAddressDataEdit() {
            MaskBox.MouseMove += new MouseEventHandler(MaskBox_MouseMove);
            MaskBox.MouseEnter += new EventHandler(MaskBox_MouseEnter);
            MaskBox.MouseLeave += new EventHandler(MaskBox_MouseLeave);
            cursorHelper = new ControlCursorHelper(MaskBox);
            Properties.Appearance.ForeColor = Color.Blue;
            Properties.Appearance.Font = new Font(Properties.Appearance.Font, FontStyle.Underline);
            reg = new Regex(@"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
            Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            Properties.Mask.EditMask = reg.ToString();
        }
        private void MaskBox_MouseLeave(object sender, EventArgs e) {
            cursorHelper.Restore();
        }
        private void MaskBox_MouseEnter(object sender, EventArgs e) {
        }
        /// <summary>
        /// Measures the shown text in the current font. With no button pressed, a pointer left of
        /// the text's end gets the hand cursor and anything else the I-beam; for text 120 pixels
        /// wide, X = 80 gives a hand and X = 150 an I-beam.
        /// </summary>
        private void MaskBox_MouseMove(object sender, MouseEventArgs e) {
            if (MaskBox != null) {
                float maskWidth;
                using (Graphics graphics = CreateGraphics()) {
                    maskWidth = graphics.MeasureString(MaskBox.MaskBoxText, ViewInfo.Appearance.Font).Width;
                }
                if (e.X < maskWidth && e.Button == 0) {
                    MaskBox.Cursor = Cursors.Hand;
                } else {
                    MaskBox.Cursor = Cursors.IBeam;
                }
            }
        }
        /// <summary>
        /// The cursor serves as hit-test state: mail is sent only if the last mouse move placed the
        /// hand over the text, and base click handling runs afterwards either way.
        /// </summary>
        protected override void OnClick(EventArgs e) {
            if (MaskBox != null && MaskBox.Cursor == Cursors.Hand) {
                SendEmail();
            }
            base.OnClick(e);
        }
        /// <summary>
        /// Base button handling is not called here, so the button does nothing but start mail, and
        /// only when there is text.
        /// </summary>
        protected override void OnClickButton(DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs buttonInfo) {
            if (!string.IsNullOrEmpty(Text)) {
                SendEmail();
            }
        }
        /// <summary>
        /// Text that the pattern does not match as a whole shows a message and no mail client is
        /// started.
        /// </summary>
        private void SendEmail() {
            Match match = reg.Match(Text);
            if (match.Success && match.Value == Text)
                System.Diagnostics.Process.Start("mailto:" + Text);

            else {
                XtraMessageBox.Show("Sorry, but your email is not in the correct format.", "Email Error");
            }
        }

        public override string EditorTypeName {
            get { return RepositoryEmailAddressDataEdit.EditorName; }
        }

        /// <summary>
        /// Hides the base Properties with a typed view; the cast holds because registration maps
        /// this editor to RepositoryEmailAddressDataEdit.
        /// </summary>
        public new RepositoryEmailAddressDataEdit Properties {
            get { return (RepositoryEmailAddressDataEdit)base.Properties; }
        }
    }
    public class RepositoryEmailAddressDataEdit : RepositoryItemButtonEdit {
        internal static string EditorName {
            get { return typeof(EmailAddressDataEdit).FullName; }
        }

        /// <summary>
        /// Both static constructors call this method, so the name check makes the second call add
        /// nothing.
        /// </summary>
        internal static void Register() {
            if (!EditorRegistrationInfo.Default.Editors.Contains(EditorName))
                EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(EmailAddressDataEdit), typeof(RepositoryEmailAddressDataEdit), typeof(DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo), new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true, EditImageIndexes.ButtonEdit, typeof(DevExpress.Accessibility.ButtonEditAccessible)));
        }

        static RepositoryEmailAddressDataEdit() {
            Register();
        }

        public override string EditorTypeName {
            get { return EditorName; }
        }
        public RepositoryEmailAddressDataEdit() {
            Appearance.ForeColor = Color.Blue;
            Appearance.Font = new Font(Appearance.Font, FontStyle.Underline);
        }

        public override string GetDisplayText(object editValue) {
            return ReflectionHelper.GetObjectDisplayText(editValue);
        }
    }
}
