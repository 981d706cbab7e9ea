// Stand-in for DevExpress WinForms: a rating editor: five stars, a click on one sets the rating (its edit value,
// a number) to that star.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class RatingControl : BaseEdit
    {
        public RatingControl()
        {
            // There are always five stars here; DevExpress takes the count from
            // Properties.ItemCount, which defaults to five.
            for (int i = 1; i <= 5; i++)
            {
                int rating = i;
                Label star = new Label { Text = "\u2606", Bounds = new Rectangle((i - 1) * 24, 0, 24, 24), Cursor = Cursors.Hand };
                star.Click += (s, e) => EditValue = (decimal)rating;
                Controls.Add(star);
            }
            Size = new Size(120, 24);
        }

        public new RepositoryItemRatingControl Properties
        {
            get { return (RepositoryItemRatingControl)base.Properties; }
        }

        public decimal Rating
        {
            get { return Convert.ToDecimal(EditValue ?? 0); }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemRatingControl();
        }

        protected override void ShowEditValue(object value)
        {
            decimal rating = Convert.ToDecimal(value ?? 0);
            for (int i = 0; i < 5; i++)
            {
                Controls[i].Text = i < rating ? "\u2605" : "\u2606";
            }
        }
    }
}
