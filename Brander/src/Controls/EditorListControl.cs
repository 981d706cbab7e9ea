/*
 * Fits the item list to a form's editors: the items are its Properties, listed by PropertyCaption.
 * Add puts a new FormPropertyObject into Properties at once, so Cancel deletes it again.
 */
using QuabeRa.Core.BusinessObjects;

namespace Brander.Controls
{
    /// <summary>
    /// Edits the editors of a form
    /// </summary>
    public class EditorListControl : ItemListControl
    {
        public void Initialize(FormObject form)
        {
            Initialize(form.Properties, () =>
            {
                FormPropertyObject editor = new FormPropertyObject(form.Session) { PropertyName = "NewEditor", PropertyCaption = "New Editor" };
                form.Properties.Add(editor);
                return editor;
            }, "PropertyCaption", null);
        }
    }
}
