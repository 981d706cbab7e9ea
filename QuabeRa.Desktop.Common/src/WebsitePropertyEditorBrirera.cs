/*
 * An XAF string property editor, not the default for strings, that uses URLDataEdit as its control
 * and RepositoryURLDataEdit as its repository item. Both use the system font.
 */
namespace QuabeRa.Desktop.Common
{
    using System;
    using DevExpress.ExpressApp.Editors;
    using DevExpress.ExpressApp.Model;
    using DevExpress.ExpressApp.Win.Editors;
    using DevExpress.XtraEditors.Repository;
    using QuabeRa.Core.Interfaces;
    using QuabeRa.Utils;

    [PropertyEditor(typeof(string), false)]
    public class WebsitePropertyEditorBrirera : DXPropertyEditor
    {
        public WebsitePropertyEditorBrirera(Type objectType, IModelMemberViewItem info)
            : base(objectType, info)
        {
        }

        protected override object CreateControlCore()
        {
            var control = new URLDataEdit();
            control.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            return control;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            var repositoryURLDataEdit = new RepositoryURLDataEdit();

            // The same font goes to every appearance state, so the text does not change font when
            // disabled, focused or read-only.
            var font = TypeRepository.GetItem<ISoftware>().SystemFont;
            repositoryURLDataEdit.Appearance.Font = font;
            repositoryURLDataEdit.AppearanceDisabled.Font = font;
            repositoryURLDataEdit.AppearanceFocused.Font = font;
            repositoryURLDataEdit.AppearanceReadOnly.Font = font;
            return repositoryURLDataEdit;
        }
    }

}
