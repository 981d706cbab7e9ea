namespace QuabeRa.Desktop.Common
{
    using System;
    using System.Diagnostics;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;

    /// <summary>
    /// A web address editor: its button opens the address in the browser.
    /// </summary>
    public class URLDataEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryURLDataEdit();
        }

        protected override void OnButtonClick(EditorButton button)
        {
            if (Uri.IsWellFormedUriString(Text, UriKind.Absolute))
            {
                Process.Start(Text);
            }
            base.OnButtonClick(button);
        }
    }

    /// <summary>
    /// The settings of a web address editor: its Go button.
    /// </summary>
    public class RepositoryURLDataEdit : RepositoryItemButtonEdit
    {
        public RepositoryURLDataEdit()
        {
            Buttons.Add(new EditorButton(ButtonPredefines.Glyph) { Caption = "Go" });
        }
    }
}
