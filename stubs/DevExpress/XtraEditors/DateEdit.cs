// Stand-in for DevExpress WinForms: a date editor over a DateTimePicker; its edit value is the date, shown in the
// edit mask of its settings (a one-letter mask is the culture's pattern of that name); no date shows blank, and a
// day chosen in the calendar sets it.
using System;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class DateEdit : BaseEdit
    {
        readonly DateTimePicker picker = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Custom, CustomFormat = "d" };
        bool showing;
        string format = "d";

        public DateEdit()
        {
            EventHandler take = (s, e) =>
            {
                if (!showing)
                {
                    picker.CustomFormat = format;
                    picker.Invalidate();
                    SetValueFromUser(picker.Value);
                }
            };
            picker.ValueChanged += take;
            // A day chosen in Mono's drop-down calendar counts even when the picker holds it already (today on an
            // empty editor), which changes no value.
            if (typeof(DateTimePicker).GetField("month_calendar", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(picker) is MonthCalendar calendar)
            {
                calendar.DateSelected += (s, e) => take(s, e);
            }
            picker.DropDown += (s, e) => IsPopupOpen = true;
            picker.CloseUp += (s, e) => IsPopupOpen = false;
            ForwardKeys(picker);
            Controls.Add(picker);
            Size = new Size(100, picker.PreferredHeight);
        }

        public new RepositoryItemDateEdit Properties
        {
            get { return (RepositoryItemDateEdit)base.Properties; }
        }

        public bool IsPopupOpen { get; private set; }

        public override string Text
        {
            get { return picker.CustomFormat == " " ? string.Empty : picker.Value.ToString(format); }
            set { EditValue = DateTime.Parse(value); }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemDateEdit();
        }

        public void ShowPopup()
        {
            picker.Focus();
            SendKeys.Send("%{DOWN}");
        }

        protected override void OnPropertiesChanged()
        {
            string mask = string.IsNullOrEmpty(Properties.Mask.EditMask) ? "d" : Properties.Mask.EditMask;
            format = mask.Length == 1 ? DateTimeFormatInfo.CurrentInfo.GetAllDateTimePatterns(mask[0])[0] : mask;
            ShowEditValue(EditValue);
        }

        protected override void ShowEditValue(object value)
        {
            showing = true;
            bool date = value is DateTime && (DateTime)value >= picker.MinDate;
            picker.Value = date ? (DateTime)value : DateTime.Today;
            picker.CustomFormat = date ? format : " ";
            showing = false;
        }
    }
}
