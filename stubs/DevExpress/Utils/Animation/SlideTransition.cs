// Stand-in for DevExpress WinForms: a sliding transition; its parameters are stored values.
namespace DevExpress.Utils.Animation
{
    public class SlideTransition : BaseTransition
    {
        public SlideTransition()
        {
            Parameters = new SlideParameters();
        }

        public SlideParameters Parameters { get; private set; }
    }

    public class SlideParameters
    {
        public int FrameInterval { get; set; }

        public int FrameCount { get; set; }
    }
}
