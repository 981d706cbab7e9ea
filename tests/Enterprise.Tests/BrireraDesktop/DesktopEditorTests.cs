/*
 * Exercises single editors of a new Sample record in Desktop's detail window, using the shared
 * DesktopFixture of the Desktop collection. NewSample opens the record through the fixture without
 * typing any text, then finds the PropertyEditor bound to the named property. It hands that
 * editor's control to a callback, which sets or inspects it before the test saves or closes the
 * window.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using Xunit;

namespace Enterprise.Tests.Desktop
{
    /// <summary>
    /// Editors of a new Sample in Desktop's detail window, used as a user does.
    /// </summary>
    [Collection("Desktop")]
    public class DesktopEditorTests
    {
        private readonly DesktopFixture desktop;

        public DesktopEditorTests(DesktopFixture desktop)
        {
            this.desktop = desktop;
        }

        /// <summary>Opens a new Sample and hands the control of the property's editor to the callback.</summary>
        private Window NewSample(string property, Action<Control> use)
        {
            Window detail = desktop.New("Sample", other => null);
            // Single throws unless exactly one editor is bound to the property.
            use((Control)((DetailView)detail.View).GetItems<PropertyEditor>().Single(editor => editor.PropertyName == property).Control);
            return detail;
        }

        [Fact]
        public void IP_SavesTheOctetTypedInABox()
        {
            Window detail = NewSample("IP", ip => ip.Controls[3].Text = "7");

            desktop.Click(detail, "Save");

            Assert.Equal("0.0.0.7", desktop.SampleType.GetProperty("IP").GetValue(detail.View.CurrentObject));
            detail.Close();
        }

        [Fact]
        public void Lookup_ShowsEachRecordByItsFirstTextProperty()
        {
            // A Sample with Combo set to Marked is written and committed in its own unit of work
            // before the new record opens. The lookup's item texts must then include Marked.
            desktop.Write(uow =>
            {
                object sample = Activator.CreateInstance(desktop.SampleType, uow);
                desktop.SampleType.GetProperty("Combo").SetValue(sample, "Marked");
                return sample;
            });

            Window detail = NewSample("Lookup", lookup =>
            {
                ComboBox box = (ComboBox)lookup.Controls[0];
                Assert.Contains("Marked", box.Items.Cast<object>().Select(box.GetItemText));
            });
            detail.Close();
        }
    }
}
