// Stand-in for DevExpress XAF: one choice of a choice action, with the data it stands for and its sub-choices.
using System.Collections.Generic;

namespace DevExpress.ExpressApp.Actions
{
    public class ChoiceActionItem
    {
        public ChoiceActionItem(string id, string caption, object data)
        {
            Id = id;
            Caption = caption;
            Data = data;
            Items = new List<ChoiceActionItem>();
        }

        public string Id { get; private set; }

        public string Caption { get; set; }

        public object Data { get; set; }

        public List<ChoiceActionItem> Items { get; private set; }
    }
}
