/*
 * Tests each kind of Desktop property editor by round trip through a saved record. SaveNew opens a
 * new Sample from the list, passes the editors' controls to a callback that sets their values, and
 * saves. It then closes the window and loads the record by its Oid into a fresh object space,
 * creating that view's controls. The tests then check three things: the editor class chosen for
 * each property, through AssertEditors; the stored property values, read by reflection; and what
 * the reloaded controls show. A few tests also point editors at an unsaved object, lock an editor,
 * or build an editor directly without a view.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.FileAttachments.Win;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo.Metadata;
using DevExpress.XtraEditors;
using Enterprise.Tests.Desktop;
using QuabeRa.Browser;
using QuabeRa.Core.BusinessObjects;
using QuabeRa.Desktop.Common;
using QuabeRa.Desktop.Common.Controls;
using Xunit;

namespace Enterprise.Tests.DesktopCommon
{
    /// <summary>
    /// Each kind of editor in Desktop's detail view: a new Sample (the fixture's form with a
    /// property of each kind) is edited through the editors'
    /// controls and saved in Desktop's window, then opened anew from the data file.
    /// </summary>
    [Collection("Desktop")]
    public class EditorTests
    {
        /// <summary>
        /// Shared across the collection; SaveNew adds a saved record every time it runs.
        /// </summary>
        private readonly DesktopFixture desktop;

        public EditorTests(DesktopFixture desktop)
        {
            this.desktop = desktop;
        }

        /// <summary>
        /// Single throws if the view has no editor or more than one editor for the property name.
        /// </summary>
        private static PropertyEditor Editor(DetailView view, string name)
        {
            return view.GetItems<PropertyEditor>().Single(editor => editor.PropertyName == name);
        }

        /// <summary>
        /// Reads the property by reflection, because Sample's type is only known at run time.
        /// </summary>
        private static object Value(DetailView view, string name)
        {
            return view.CurrentObject.GetType().GetProperty(name).GetValue(view.CurrentObject);
        }

        /// <summary>
        /// A new Sample edited by the callback (it gets the controls by property name) and saved;
        /// returns a view of it read back, its controls made.
        /// </summary>
        private DetailView SaveNew(Action<Func<string, Control>> edit)
        {
            desktop.Navigate("Sample");
            // Clicking New in the list opens a separate detail window, which is read from the
            // fixture.
            desktop.Click(desktop.Application.MainWindow, "New");
            Window window = desktop.DetailWindow;
            DetailView view = (DetailView)window.View;
            edit(name => (Control)Editor(view, name).Control);
            desktop.Click(window, "Save");
            // The key is taken before the window is closed, because the reload depends on it.
            Guid key = ((TigerObjectBase)view.CurrentObject).Oid;
            ((Form)window.Template).Close();
            IObjectSpace space = desktop.Application.CreateObjectSpace();
            // A fresh object space makes the values come from the saved data rather than from the
            // edited object in memory.
            DetailView stored = new DetailView(space, space.GetObjectByKey(desktop.SampleType, key));
            // Builds the controls, since the tests inspect what each control shows.
            stored.CreateControls();
            return stored;
        }

        private static void AssertEditors(DetailView view, params Type[] editors)
        {
            // Gets the property name by stripping suffixes from the editor's type name, in order.
            // For example, ColorPropertyEditorBrirera becomes Color, CalenderDateTimeEditorBrirera
            // becomes CalenderDateTime, and PicturePropertyEditor becomes Picture. Removing
            // "PropertyEditorBrirera" first matters, because stripping "EditorBrirera" first would
            // leave "ColorProperty".
            Assert.Equal(editors, editors.Select(type => Editor(view, type.Name.Replace("PropertyEditorBrirera", "").Replace("EditorBrirera", "").Replace("PropertyEditor", "")).GetType()));
        }

        [Fact]
        public void DefaultEditorsOfTheirTypes_ShowAndSaveTheValue()
        {
            // The enum is nested in the run-time Sample type, so its value is made with
            // Enum.Parse.
            Type level = desktop.SampleType.GetNestedType("EnumKind");
            DateTime when = new DateTime(2024, 5, 6, 7, 8, 9);
            DetailView stored = SaveNew(control =>
            {
                ((ColorEdit)control("Color")).Color = Color.Teal;
                ((DateEdit)control("CalenderDateTime")).EditValue = when;
                ((SpinEdit)control("Float")).EditValue = 2.5m;
                ((ComboBoxEdit)control("Enum")).EditValue = Enum.Parse(level, "High");
                ((TextEdit)control("TimeSpan")).Text = "01:30:00";
            });

            AssertEditors(stored, typeof(ColorPropertyEditorBrirera), typeof(FloatPropertyEditorBrirera), typeof(EnumPropertyEditorBrirera), typeof(TimeSpanPropertyEditorBrirera));
            Assert.IsType<CalenderDateTimeEditorBrirera>(Editor(stored, "CalenderDateTime"));
            // Boxed values must match in type: the Float property holds 2.5f even though the
            // control was given 2.5m, and the text "01:30:00" becomes 90 minutes.
            Assert.Equal(new object[] { Color.Teal, when, 2.5f, Enum.Parse(level, "High"), TimeSpan.FromMinutes(90) }, new[] { "Color", "CalenderDateTime", "Float", "Enum", "TimeSpan" }.Select(name => Value(stored, name)));
            Assert.Equal(Color.Teal, ((ColorEdit)Editor(stored, "Color").Control).Color);
            Assert.Equal("High", ((ComboBoxEdit)Editor(stored, "Enum").Control).Text);
            Assert.Equal("01:30:00", ((TextEdit)Editor(stored, "TimeSpan").Control).Text);
        }

        [Fact]
        public void NumberAndDateEditorsNamedByTheModel_ShowAndSaveTheValue()
        {
            DetailView stored = SaveNew(control =>
            {
                ((SpinEdit)control("Decimal")).EditValue = 12.25m;
                ((CalcEdit)control("Currency")).EditValue = 9.99m;
                ((CalcEdit)control("Percentage")).EditValue = 0.15m;
                ((DateEdit)control("Date")).EditValue = new DateTime(2024, 2, 29);
                ((DateEdit)control("Year")).EditValue = new DateTime(2031, 1, 1);
                ((DateEdit)control("MonthYear")).EditValue = new DateTime(2030, 3, 1);
            });

            AssertEditors(stored, typeof(DecimalPropertyEditorBrirera), typeof(CurrencyPropertyEditorBrirera), typeof(PercentagePropertyEditorBrirera), typeof(DatePropertyEditorBrirera), typeof(YearPropertyEditorBrirera), typeof(MonthYearPropertyEditorBrirera));
            Assert.Equal(new object[] { 12.25m, 9.99m, 0.15m, new DateTime(2024, 2, 29), new DateTime(2031, 1, 1), new DateTime(2030, 3, 1) }, new[] { "Decimal", "Currency", "Percentage", "Date", "Year", "MonthYear" }.Select(name => Value(stored, name)));
            Assert.Equal(9.99m, ((CalcEdit)Editor(stored, "Currency").Control).EditValue);
            Assert.Equal("2031", ((DateEdit)Editor(stored, "Year").Control).Text);
            // The expected text is 0.15 formatted with "p" in the current culture, so it follows
            // the machine's culture.
            Assert.Equal(0.15m.ToString("p", CultureInfo.CurrentCulture), ((CalcEdit)Editor(stored, "Percentage").Control).Text);

            // A second view is built on the same saved object so the editor can be locked before
            // its controls are created.
            DetailView locked = new DetailView(stored.ObjectSpace, stored.CurrentObject);
            Editor(locked, "Currency").AllowEdit["Test"] = false;
            locked.CreateControls();
            Assert.True(((CalcEdit)Editor(locked, "Currency").Control).Properties.ReadOnly);
        }

        [Fact]
        public void TextEditorsNamedByTheModel_ShowAndSaveTheValue()
        {
            // The trailing separator is trimmed because the folder is compared as an exact string
            // with the stored and shown path.
            string folder = Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar);
            DetailView stored = SaveNew(control =>
            {
                ((MemoEdit)control("Memo")).Text = "one\r\ntwo";
                ((ComboBoxEdit)control("Combo")).EditValue = "High";
                ((RadioGroup)control("RadioButton")).EditValue = "Low";
                ((TextEdit)control("EmailAddress")).Text = "sales@example.com";
                ((TextEdit)control("Website")).Text = "http://example.com/";
                ((WebUrlControl)control("WebsiteUrl")).Url = "http://example.org/";
                ((WebIPControl)control("IP")).IP = "10.0.0.7";
                ((DirectoryEdit)control("Directory")).Path = folder;
                ((TextEdit)control("FilePath")).Text = "/tmp/report.pdf";
            });

            AssertEditors(stored, typeof(MemoPropertyEditorBrirera), typeof(ComboPropertyEditorBrirera), typeof(RadioButtonPropertyEditorBrirera), typeof(EmailAddressPropertyEditorBrirera), typeof(WebsitePropertyEditorBrirera), typeof(WebsiteUrlPropertyEditorBrirera), typeof(IPPropertyEditorBrirera), typeof(DirectoryPropertyEditorBrirera), typeof(FilePathEditorBrirera));
            Assert.Equal(new object[] { "one\r\ntwo", "High", "Low", "sales@example.com", "http://example.com/", "http://example.org/", "10.0.0.7", folder, "/tmp/report.pdf" },
                new[] { "Memo", "Combo", "RadioButton", "EmailAddress", "Website", "WebsiteUrl", "IP", "Directory", "FilePath" }.Select(name => Value(stored, name)));
            // The combo offers exactly these two items, in this order.
            Assert.Equal(new[] { "Low", "High" }, ((ComboBoxEdit)Editor(stored, "Combo").Control).Properties.Items);
            Assert.Equal("10.0.0.7", ((WebIPControl)Editor(stored, "IP").Control).IP);
            Assert.Equal(folder, ((DirectoryEdit)Editor(stored, "Directory").Control).Path);

            // The same editors shown for another record whose addresses and folder are empty.
            string desktopFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            // Records whether the test creates the Desktop folder, so the finally block deletes it
            // only in that case.
            bool made = !Directory.Exists(desktopFolder);
            Directory.CreateDirectory(desktopFolder);
            try
            {
                // This object is never saved; the three editors are pointed at it so they read its
                // empty strings.
                object other = stored.ObjectSpace.CreateObject(desktop.SampleType);
                foreach (string name in new[] { "WebsiteUrl", "IP", "Directory" })
                {
                    other.GetType().GetProperty(name).SetValue(other, "");
                    Editor(stored, name).CurrentObject = other;
                    Editor(stored, name).ReadValue();
                }
                Assert.Equal("", ((WebUrlControl)Editor(stored, "WebsiteUrl").Control).Url);
                Assert.Equal("0.0.0.0", ((WebIPControl)Editor(stored, "IP").Control).IP);
                Assert.Equal(desktopFolder, ((DirectoryEdit)Editor(stored, "Directory").Control).Path);
            }
            finally
            {
                if (made)
                {
                    Directory.Delete(desktopFolder);
                }
            }
        }

        [Fact]
        public void ToggleAndRating_ShowAndSaveTheValue()
        {
            DetailView stored = SaveNew(control =>
            {
                ((ToggleSwitch)control("Toggle")).IsOn = true;
                ((RatingControl)control("Rating")).EditValue = 4m;
            });

            AssertEditors(stored, typeof(TogglePropertyEditorBrirera), typeof(RatingPropertyEditorBrirera));
            // The rating control was given 4m, but the property stores the int 4.
            Assert.Equal(new object[] { true, 4 }, new[] { "Toggle", "Rating" }.Select(name => Value(stored, name)));
            Assert.True(((ToggleSwitch)Editor(stored, "Toggle").Control).IsOn);
            Assert.Equal(4m, ((RatingEditor)Editor(stored, "Rating").Control).Rating);
        }

        [Fact]
        public void PictureGraphicAndFile_ShowAndSaveTheValue()
        {
            // A Guid in "N" format gives a file name that will not clash with another file in the
            // temp folder.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "notes");
            DetailView stored = SaveNew(control =>
            {
                ((PictureEdit)control("Picture")).EditValue = new Bitmap(3, 2);
                ((GraphicControl)control("Graphic")).Photo = new Bitmap(5, 4);
                ((FileDataEdit)control("FileData")).LoadFile(file);
            });
            // The file is deleted before the checks, so the name and content read later must come
            // from the saved record.
            File.Delete(file);

            // The Picture property is expected to use PicturePropertyEditor rather than a Brirera
            // editor.
            AssertEditors(stored, typeof(PicturePropertyEditor), typeof(GraphicPropertyEditorBrirera), typeof(FileDataPropertyEditorBrirera));
            Assert.Equal(new Size(3, 2), ((Image)Value(stored, "Picture")).Size);
            Assert.Equal(new Size(5, 4), ((Image)Value(stored, "Graphic")).Size);
            Assert.Equal(new Size(3, 2), ((PictureEdit)Editor(stored, "Picture").Control).Image.Size);
            Assert.Equal(new Size(5, 4), ((GraphicControl)Editor(stored, "Graphic").Control).Photo.Size);
            PicturePropertyEditor picture = (PicturePropertyEditor)Editor(stored, "Picture");
            // Turning Disable on and then off must bring the picture menu back.
            picture.Disable = true;
            picture.Disable = false;
            Assert.True(((PictureEdit)picture.Control).Properties.ShowMenu);
            FileData data = (FileData)Value(stored, "FileData");
            // The stored content is decoded as UTF-8 and must equal the text that was written.
            Assert.Equal(new object[] { Path.GetFileName(file), "notes" }, new object[] { data.FileName, System.Text.Encoding.UTF8.GetString(data.Content) });
            Assert.Equal(Path.GetFileName(file), ((TextEdit)Editor(stored, "FileData").Control).Text);
        }

        [Fact]
        public void LookupAndClassType_OfferTheSoftwaresRecordsAndClasses()
        {
            // An unedited saved record gives the lookup something to select.
            DetailView first = SaveNew(control => { });
            Guid firstKey = ((TigerObjectBase)first.CurrentObject).Oid;
            DetailView stored = SaveNew(control =>
            {
                ComboBoxEdit lookup = (ComboBoxEdit)control("Lookup");
                // Picks from the combo's own items the record whose Oid matches the first record,
                // so the editor is shown to offer it.
                lookup.EditValue = lookup.Properties.Items.OfType<TigerObjectBase>().Single(o => o.Oid == firstKey);
                ((ComboBoxEdit)control("GeneratedClassType")).EditValue = desktop.SampleType;
            });

            AssertEditors(stored, typeof(LookupPropertyEditorBrirera), typeof(GeneratedClassTypePropertyEditorBrirera));
            Assert.Equal(firstKey, ((TigerObjectBase)Value(stored, "Lookup")).Oid);
            Assert.Equal(desktop.SampleType, Value(stored, "GeneratedClassType"));
            // The class type combo shows the type as "Sample".
            Assert.Equal("Sample", ((ComboBoxEdit)Editor(stored, "GeneratedClassType").Control).Text);
        }

        [Fact]
        public void PropertyInfoCombo_OffersTheStoredPropertiesShownAsValues()
        {
            // The editor is built without a view; its items come from the class info of the Sample
            // type.
            PropertyInfoComboPropertyEditorBrirera combo = new PropertyInfoComboPropertyEditorBrirera();
            combo.SetPropertyFields(XPClassInfo.Get(desktop.SampleType));
            combo.SelectedPropertyName = "Rating";

            // Every fixture kind except FileData, Picture and Graphic is expected as an item, in
            // the same order.
            Assert.Equal(DesktopFixture.Kinds.Except(new[] { "FileData", "Picture", "Graphic" }), combo.Properties.Items.Select(item => item.ToString()));
            // Choosing Rating by name reports that property's type as int.
            Assert.Equal(typeof(int), combo.SelectedPropertyType);
        }
    }
}
