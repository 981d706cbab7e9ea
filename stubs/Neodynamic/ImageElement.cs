// Stand-in for Neodynamic ImageDraw: an image element, a source image with the actions applied to it in order; it
// draws from its own copy of the source, so renders on other threads never share the caller's image. By default an
// action converts each pixel's colour on its own.
using System.Collections.Generic;
using System.Drawing;

namespace Neodynamic.SDK
{
    public class ImageElement
    {
        readonly object drawing = new object();
        Image sourceImage;
        Bitmap source;

        public ImageSource Source { get; set; }

        public Image SourceImage
        {
            get { return sourceImage; }
            set
            {
                sourceImage = value;
                lock (drawing)
                {
                    source = value == null ? null : new Bitmap(value);
                }
            }
        }

        public List<Action> Actions { get; } = new List<Action>();

        public Image GetOutputImage()
        {
            Bitmap output;
            lock (drawing)
            {
                if (source == null)
                {
                    return null;
                }
                output = new Bitmap(source);
            }
            foreach (Action action in Actions.ToArray())
            {
                output = action.Apply(output);
            }
            return output;
        }
    }

    public enum ImageSource
    {
        ContentImage
    }

    public abstract class Action
    {
        internal virtual Bitmap Apply(Bitmap image)
        {
            int[] pixels = Pixels.Read(image);
            for (int i = 0; i < pixels.Length; i++)
            {
                pixels[i] = Convert(Color.FromArgb(pixels[i])).ToArgb();
            }
            Pixels.Write(image, pixels);
            return image;
        }

        internal virtual Color Convert(Color color)
        {
            return color;
        }
    }
}
