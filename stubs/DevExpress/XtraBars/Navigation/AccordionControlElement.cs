// Stand-in for DevExpress WinForms: an element of an accordion: a group of elements or an item with a content
// container, shown by the accordion under a header with its text.
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Navigation
{
    public class AccordionControlElement
    {
        public List<AccordionControlElement> Elements { get; } = new List<AccordionControlElement>();

        public AccordionContentContainer ContentContainer { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public ElementStyle Style { get; set; }

        public bool Expanded { get; set; }

        internal Button Header { get; set; }
    }

    public enum ElementStyle
    {
        Group,
        Item
    }
}
