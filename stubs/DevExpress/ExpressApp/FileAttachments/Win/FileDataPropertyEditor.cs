// Stand-in for DevExpress XAF WinForms: the editor of a file property: a file data editor; a file it loads goes
// into a new file object of the property's type in the current object's session.
using System;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp.FileAttachments.Win
{
    public class FileDataPropertyEditor : DXPropertyEditor
    {
        public FileDataPropertyEditor(Type objectType, IModelMemberViewItem model)
            : base(objectType, model)
        {
        }

        protected override object CreateControlCore()
        {
            return new FileDataEdit(() => Activator.CreateInstance(MemberType, ((PersistentBase)CurrentObject).Session));
        }
    }
}
