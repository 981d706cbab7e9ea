/*
 * An XAF property editor for string properties that is not made the default for them. It shows a
 * FilePathEdit as its control and a RepositoryFilePathEdit as its repository item. Both get the
 * system font taken from the ISoftware item in TypeRepository.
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
    public class FilePathEditorBrirera : DXPropertyEditor
    {
        public FilePathEditorBrirera(Type objectType, IModelMemberViewItem info)
            : base(objectType, info)
        {
        }

        protected override object CreateControlCore()
        {
            var control = new FilePathEdit();
            control.Font = TypeRepository.GetItem<ISoftware>().SystemFont;
            return control;
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            var repositoryFilePathEdit = new RepositoryFilePathEdit();

            // The font is set on all four appearance states, so the text keeps one font whether
            // the item is normal, disabled, focused or read-only.
            var font = TypeRepository.GetItem<ISoftware>().SystemFont;
            repositoryFilePathEdit.Appearance.Font = font;
            repositoryFilePathEdit.AppearanceDisabled.Font = font;
            repositoryFilePathEdit.AppearanceFocused.Font = font;
            repositoryFilePathEdit.AppearanceReadOnly.Font = font;


            return repositoryFilePathEdit;
        }
    }
}
