// Stand-in for Neodynamic ImageDraw: the colour actions, each converting every pixel. Levels run from -100 to 100
// (gamma 100 raises each channel to the power 1/4); opacity is in percent, hue in degrees. HSL: hue 100 turns by 180
// degrees, saturation -100 leaves grey, lightness -100 is black and 100 white. Black and white turns a pixel white from
// the threshold's luminance (percent); solarize inverts the channels above the middle.
using System;
using System.Drawing;

namespace Neodynamic.SDK
{
    public class AdjustBrightness : Action
    {
        readonly double add;

        public AdjustBrightness(int level) => add = level * 2.55;

        internal override Color Convert(Color c) => Color.FromArgb(c.A, Pixels.Clamp(c.R + add), Pixels.Clamp(c.G + add), Pixels.Clamp(c.B + add));
    }

    public class AdjustContrast : Action
    {
        readonly double factor;

        public AdjustContrast(int level) => factor = Math.Pow((100 + level) / 100.0, 2);

        internal override Color Convert(Color c) => Color.FromArgb(c.A, Level(c.R), Level(c.G), Level(c.B));

        int Level(int v) => Pixels.Clamp((v - 128) * factor + 128);
    }

    public class AdjustGamma : Action
    {
        readonly double power;

        public AdjustGamma(int level) => power = Math.Pow(2, -level / 50.0);

        internal override Color Convert(Color c) => Color.FromArgb(c.A, Level(c.R), Level(c.G), Level(c.B));

        int Level(int v) => Pixels.Clamp(255 * Math.Pow(v / 255.0, power));
    }

    public class AdjustOpacity : Action
    {
        readonly int percentage;

        public AdjustOpacity(int percentage) => this.percentage = percentage;

        internal override Color Convert(Color c) => Color.FromArgb(Pixels.Clamp(c.A * percentage / 100.0), c);
    }

    public class AdjustHue : Action
    {
        readonly int angle;

        public AdjustHue(int angle) => this.angle = angle;

        internal override Color Convert(Color c) => Pixels.FromHsl(c.A, c.GetHue() + angle, c.GetSaturation(), c.GetBrightness());
    }

    public class AdjustHSL : Action
    {
        public int Hue { get; set; }

        public int Saturation { get; set; }

        public int Lightness { get; set; }

        internal override Color Convert(Color c)
        {
            double l = c.GetBrightness();
            l += Lightness / 100.0 * (Lightness > 0 ? 1 - l : l);
            return Pixels.FromHsl(c.A, c.GetHue() + Hue * 1.8, Math.Min(1, c.GetSaturation() * (1 + Saturation / 100.0)), l);
        }
    }

    public class ConvertToBlackWhite : Action
    {
        public DitherMethod DitherMethod { get; set; }

        public int Threshold { get; set; }

        internal override Color Convert(Color c) => Luminance(c) >= Threshold * 2.55 ? Color.FromArgb(c.A, Color.White) : Color.FromArgb(c.A, Color.Black);

        internal static double Luminance(Color c) => 0.299 * c.R + 0.587 * c.G + 0.114 * c.B;
    }

    public enum DitherMethod
    {
        ThresholdBlackWhite
    }

    public class ConvertToGrayscale : Action
    {
        internal override Color Convert(Color c)
        {
            int y = Pixels.Clamp(ConvertToBlackWhite.Luminance(c));
            return Color.FromArgb(c.A, y, y, y);
        }
    }

    public class ConvertToNegative : Action
    {
        internal override Color Convert(Color c) => Color.FromArgb(c.A, 255 - c.R, 255 - c.G, 255 - c.B);
    }

    public class ConvertToSepia : Action
    {
        internal override Color Convert(Color c) => Color.FromArgb(c.A, Pixels.Clamp(0.393 * c.R + 0.769 * c.G + 0.189 * c.B), Pixels.Clamp(0.349 * c.R + 0.686 * c.G + 0.168 * c.B), Pixels.Clamp(0.272 * c.R + 0.534 * c.G + 0.131 * c.B));
    }

    public class Solarize : Action
    {
        internal override Color Convert(Color c) => Color.FromArgb(c.A, c.R > 127 ? 255 - c.R : c.R, c.G > 127 ? 255 - c.G : c.G, c.B > 127 ? 255 - c.B : c.B);
    }
}
