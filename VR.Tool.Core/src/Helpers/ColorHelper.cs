/*
 * Converts colours between RGB bytes and HSV or HSL tuples in which every component, hue included,
 * is a fraction from 0 to 1. The HSV methods go through System.Drawing.Color, and the byte
 * overload and HsvToColor only adapt to and from Color. The HSL methods work directly on bytes.
 */
using System.Drawing;

namespace VR.Tool.Core.Helpers
{
    public static class ColorHelper
    {
        public static (double hue, double saturation, double value) ColorToHsv(byte r, byte g, byte b)
        {
            return ColorToHsv(Color.FromArgb(r, g, b));
        }

        public static (double hue, double saturation, double value) ColorToHsv(Color color)
        {
            int cmax = Math.Max(color.R, Math.Max(color.G, color.B));
            int cmin = Math.Min(color.R, Math.Min(color.G, color.B));
            // GetHue returns degrees from 0 up to 360, so dividing by 360 gives a fraction; pure
            // red (255, 0, 0) yields hue 0, saturation 1 and value 1.
            double hue = color.GetHue() / 360.0;
            double saturation = (cmax == 0) ? 0 : (double)(cmax - cmin) / cmax;
            double value = cmax / 255d;
            return (hue, saturation, value);
        }

        public static (byte r, byte g, byte b) HsvToRgb(double hue, double saturation, double value)
        {
            hue *= 360;
            if (hue < 0 || hue > 360)
            {
                throw new ArgumentOutOfRangeException(nameof(hue));
            }
            if (saturation < 0 || saturation > 1)
            {
                throw new ArgumentOutOfRangeException(nameof(saturation));
            }
            if (value < 0 || value > 1)
            {
                throw new ArgumentOutOfRangeException(nameof(value));
            }

            // Gives the sector index 0–5 and the fraction into that sector; hue 1.0 becomes 360
            // degrees, floor gives 6, and % 6 folds it back to sector 0 with f equal to 0, the
            // same as red.
            int intHue = Convert.ToInt32(Math.Floor(hue / 60)) % 6;
            double f = hue / 60 - Math.Floor(hue / 60);

            value = value * 255;
            byte v = Convert.ToByte(value);
            byte p = Convert.ToByte(value * (1 - saturation));
            byte q = Convert.ToByte(value * (1 - f * saturation));
            byte t = Convert.ToByte(value * (1 - (1 - f) * saturation));

            // Example: hue 0.5, saturation 1, value 1 gives 180 degrees, sector 3 and f 0, so v is
            // 255, p is 0 and q is 255, and (p, q, v) returns cyan (0, 255, 255).
            if (intHue == 0) return (v, t, p);
            else if (intHue == 1) return (q, v, p);
            else if (intHue == 2) return (p, v, t);
            else if (intHue == 3) return (p, q, v);
            else if (intHue == 4) return (t, p, v);
            else return (v, p, q);
        }

        public static Color HsvToColor(double hue, double saturation, double value)
        {
            (byte r, byte g, byte b) = HsvToRgb(hue, saturation, value);
            return Color.FromArgb(r, g, b);
        }

        public static (byte r, byte g, byte b) HslToColor(double hue, double saturation, double lightness)
        {
            // Evaluates one channel of the well-known HSL-to-RGB formula: n is 0 for red, 8 for
            // green and 4 for blue, and the hue fraction times 12 equals degrees divided by 30.
            byte hslToColorFunc(int n, double h, double s, double l)
            {
                double a = s * Math.Min(l, (1 - l));
                double cn(double h) => (n + 12 * h) % 12;

                double k = cn(h);
                double color = l - (a * Math.Max(Math.Min(Math.Min(k - 3, 9 - k), 1), -1));
                return (byte)(255.0 * color);
            }

            return (hslToColorFunc(0, hue, saturation, lightness),
                hslToColorFunc(8, hue, saturation, lightness),
                hslToColorFunc(4, hue, saturation, lightness));
        }

        public static (double H, double S, double L) ColorToHsl(byte r, byte g, byte b)
        {
            int max = Math.Max(r, Math.Max(g, b));
            int min = Math.Min(r, Math.Min(g, b));

            double chroma = max - min;
            double lightness = (double)(max + min) / (255 * 2);
            double saturation = max == 0 ? 0 : chroma / max;

            double h = 0;
            if (chroma == 0)
            {
                h = 0;
            }
            else if (max == r)
            {
                // Adding 6 before % 6 keeps this sector non-negative: (255, 0, 128) gives (0 -
                // 128) / 255 + 6 ≈ 5.50, which becomes a hue of about 0.92 after the division by
                // 6.
                h = ((g - b) / chroma + 6) % 6;
            }
            else if (max == g)
            {
                h = (b - r) / chroma + 2;
            }
            else if (max == b)
            {
                h = (r - g) / chroma + 4;
            }
            h /= 6; // normalize 0-1

            return (h, saturation, lightness);
        }
    }
}
