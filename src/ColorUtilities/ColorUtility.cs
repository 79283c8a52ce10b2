/*
 * Converts between RGB and a hue/saturation/lightness triple and builds a six-colour palette.
 * ToHsv uses the HSL formulas, so the Value field of its result holds lightness in 0..1 and hue
 * runs 0..1. HsvToColor takes hue in sixths (0 up to 6), with saturation and lightness in 0..1.
 * GetColorPalette feeds it six evenly spaced hues at full saturation and half lightness.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace ColorUtilities
{   
    static class ColorUtility
    {
        public static ColorModels.HsvColor ToHsv(int red, int green, int blue)
        {
            double hue = 0;
            double saturation = 0;
            double lightness = 0;

            int min = Math.Min(Math.Min(red, green), blue);
            int max = Math.Max(Math.Max(red, green), blue);

            // Pure red (255, 0, 0) gives min 0, max 255 and lightness 0.5.
            lightness = (min + max) / (double)(2 * 255);
            // For greys all three channels match, so hue and saturation are both 0.
            if (min == max)
            {
                return new ColorModels.HsvColor(0, 0, lightness);
            }
            else
            {
                double delta = max - min;
                // The divisor depends on which half of the lightness range the colour lies in; for
                // pure red, delta 255 over max + min 255 gives saturation 1.
                saturation = (lightness <= 0.5) ? (delta / (max + min)) : (delta / ((2 * 255) - max - min));

                double redShare = (max - red) / delta;
                double greenShare = (max - green) / delta;
                double blueShare = (max - blue) / delta;

                if (red == max)
                {
                    // Each share is how far a channel sits below the maximum, measured in units of
                    // delta; the hue offset is one of 0, 2/6 or 4/6, chosen by which channel is
                    // largest.
                    hue = (blueShare - greenShare) / 6.0;
                }
                else if (green == max)
                {
                    hue = (2.0 / 6.0) + (redShare - blueShare) / 6.0;
                }
                else
                {
                    hue = (4.0 / 6.0) + (greenShare - redShare) / 6.0;
                }
                // When red is largest and blue exceeds green the hue comes out negative, so it is
                // wrapped into 0..1; (255, 0, 128) gives about -0.084 and ends as about 0.916.
                if (hue < 0f)
                {
                    hue += 1f;
                }

                return new ColorModels.HsvColor(hue, saturation, lightness);
            }
        }

        /// <summary>
        /// H is hue times six, as GetColorPalette passes it. Any value from 5 upward, or below 0,
        /// falls into the last branch. Alpha is 255 on every path.
        /// </summary>
        public static System.Windows.Media.Color HsvToColor(double H, double S, double L)
        {
            int r = 0;
            int g = 0;
            int b = 0;
            if (S == 0)
            {
                int gray = (int)(L * 255);
                return System.Windows.Media.Color.FromArgb(255, (byte)gray, (byte)gray, (byte)gray);
            }
            else
            {
                int sector = (int)Math.Floor(H);
                // c is the chroma, x the middle channel and m the offset added to all three
                // channels.
                double c = (1 - Math.Abs(2 * L - 1)) * S;
                // For H = 1.5, |1.5 % 2 - 1| is 0.5, so x = c / 2.
                double x = c * (1 - Math.Abs((H % 2) - 1));
                double m = L - c / 2;
                if (sector == 0)
                {
                    r = (int)((c + m)* 255);
                    g = (int)((x + m) * 255);
                    b = (int)((0 + m) * 255);
                }
                else if (sector == 1)
                {
                    r = (int)((x + m) * 255);
                    g = (int)((c + m) * 255);
                    b = (int)((0 + m) * 255);
                }
                else if (sector == 2)
                {
                    r = (int)((0 + m) * 255);
                    g = (int)((c + m) * 255);
                    b = (int)((x + m) * 255);
                }
                else if (sector == 3)
                {
                    r = (int)((0 + m) * 255);
                    g = (int)((x + m) * 255);
                    b = (int)((c + m) * 255);
                }
                else if (sector == 4)
                {
                    r = (int)((x + m) * 255);
                    g = (int)((0 + m) * 255);
                    b = (int)((c + m) * 255);
                }
                else
                {
                    r = (int)((c + m) * 255);
                    g = (int)((0 + m) * 255);
                    b = (int)((x + m) * 255);
                }
                return System.Windows.Media.Color.FromArgb(255, (byte)r, (byte)g, (byte)b);
            }
        }

        public static System.Collections.Generic.List<System.Windows.Media.Color> GetColorPalette()
        {
            System.Collections.Generic.List<System.Windows.Media.Color> list = new System.Collections.Generic.List<System.Windows.Media.Color>();

            // Steps by 60 through 0, 60, 120, 180, 240 and 300, so the list holds six colours.
            // Passing h * 6 gives H = 0 to 5, which with c = 1, m = 0 and x = H % 2 yields red,
            // yellow, green, cyan, blue and magenta.
            for (int i = 0; i < 360; i += 360 / 6)
            {
                double h = i / 360.0;
                list.Add(HsvToColor(h * 6, 1.0, 0.5));
            }
            return list;
        }
    }
}
namespace ColorModels
{
    /// <summary>
    /// Three plain doubles; ToHsv stores lightness, not brightness, in Value.
    /// </summary>
    internal struct HsvColor
    {
        public double Hue;
        public double Saturation;
        public double Value;
        public HsvColor(double hue, double saturation, double value)
        {
            Hue = hue;
            Saturation = saturation;
            Value = value;
        }
    }
}
