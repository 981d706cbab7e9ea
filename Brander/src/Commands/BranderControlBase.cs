/*
 * Common base for every Brander ribbon command. It fixes the image resource prefix to
 * Brander.Images and makes each button large, and it passes the view model or source object on to
 * CommandControl.
 */
using DevExpress.XtraBars.Ribbon;
using QuabeRa.Commands;

namespace Brander.Commands
{
    public abstract class BranderControlBase<T> : CommandControl<T> where T : class
    {
        public BranderControlBase(T source) : base(source)
        {
            
        }

        /// <summary>
        /// Subclasses give only a short ImageName such as "save". This prefix is shared by all
        /// Brander commands.
        /// </summary>
        protected override string ImageResourcePrefix
        {
            get { return "Brander.Images"; }
        }

        public override RibbonItemStyles RibbonStyle
        {
            get
            {
                return RibbonItemStyles.Large;
            }
        }
    }
}
