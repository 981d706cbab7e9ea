// Stand-in for DevExpress WinForms: a time span editor: a text editor showing the span as d.hh:mm:ss, the text
// typed read back as a span.
using System;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TimeSpanEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTimeSpanEdit();
        }

        protected override void OnEditValueChanged()
        {
            TimeSpan span;
            if (EditValue is string && TimeSpan.TryParse((string)EditValue, out span))
            {
                SetValueFromUser(span);
                return;
            }
            base.OnEditValueChanged();
        }
    }
}
