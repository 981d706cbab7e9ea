using System.Drawing;
using System.IO;
using DevExpress.XtraBars.Ribbon;

namespace QuabeRa.Commands
{
    /// <summary>
    /// A command on a source object, shown as a ribbon item: its caption, its image (an embedded
    /// resource named ImageResourcePrefix.ImageName.png in the command's assembly), whether it can
    /// run, and what it does
    /// </summary>
    /// <typeparam name="T">the source the command works on</typeparam>
    public abstract class CommandControl<T> where T : class
    {
        protected CommandControl(T source)
        {
            Control = source;
        }

        protected T Control { get; private set; }

        public abstract string Caption { get; }

        public abstract string ImageName { get; }

        protected virtual string ImageResourcePrefix
        {
            get { return GetType().Assembly.GetName().Name + ".Images"; }
        }

        public virtual RibbonItemStyles RibbonStyle
        {
            get { return RibbonItemStyles.All; }
        }

        /// <summary>
        /// The command's image, or null when the assembly holds none
        /// </summary>
        public Image Image
        {
            get
            {
                Stream stream = GetType().Assembly.GetManifestResourceStream(ImageResourcePrefix + "." + ImageName + ".png");
                return stream == null ? null : Image.FromStream(stream);
            }
        }

        public abstract bool CanExecute();

        public abstract void Execute();
    }
}
