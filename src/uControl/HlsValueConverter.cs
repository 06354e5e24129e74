using System;
using System.Windows.Media;
using System.Windows.Data;
using System.Windows;
using System.Windows.Media.TextFormatting;

#region Converters
namespace ERP.uControl
{
    #region HlsValueConverter
    [ValueConversion(typeof(SolidColorBrush),typeof(SolidColorBrush))]
    public class HlsValueConverter : IValueConverter
    {
        /// <summary>
        /// The parameter is the lightness factor as text, parsed in the invariant culture as XAML
        /// writes it ("1.2"); a value below 1 darkens and above 1 lightens.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null brush or a null factor makes the result null instead of throwing.
            if (value == null)
                return null;
            if (parameter == null)
                return null;

            // Throws InvalidCastException when the bound value is not a SolidColorBrush.
            SolidColorBrush scb = (SolidColorBrush)value;

            //set brush values
            Color Target = scb.Color;
            HlsColor hlsColor = RgbToHls(Target);

            //get parameter value            
            double val = (double.Parse(parameter.ToString(), System.Globalization.CultureInfo.InvariantCulture)); 

            //set parameter value, keeping L within 0 to 1 so the byte casts in HlsToRgb don't wrap
            hlsColor.L = Math.Max(0, Math.Min(1, hlsColor.L * val));

            //set Target color to hls converted color
            Color newColor = HlsToRgb(hlsColor);

            // A new brush is returned, so the source brush is left untouched.
            SolidColorBrush newScb = new SolidColorBrush();
                        
            newScb.Color = newColor;
            
            return newScb;

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #region Funciones auxiliares
        /// <summary>
        /// A hue-luminance-saturation (HLS) color
        /// </summary>
        private struct HlsColor
        {
            /// <summary>
            /// A is 0-1, H is in degrees 0-360, and L and S are 0-1.
            /// </summary>
            public double A;
            public double H;
            public double L;
            public double S;
        }

        /// <summary>
        /// Converts an RGB color to an HLS color.
        /// When converting from a Color value, the A value is preserved
        /// but is not part of the conversion specifically.
        /// </summary>
        /// <param name="rgbColor">The RGB color to convert</param>
        /// <returns>The HlsColor value</returns>
        private static HlsColor RgbToHls(Color rgbColor)
        {
            HlsColor hlsColor = new HlsColor();

            // Channels are scaled to 0-1; for example 128 becomes about 0.502.
            double r = (double)rgbColor.R / 255;
            double g = (double)rgbColor.G / 255;
            double b = (double)rgbColor.B / 255;
            double a = (double)rgbColor.A / 255;
            double min = Math.Min(r, Math.Min(g, b));
            double max = Math.Max(r, Math.Max(g, b));
            double delta = max - min;

            //If max and min are equal then this is a shade of gray
            if (max == min)
            {
                hlsColor.H = 0;
                hlsColor.S = 0;
                hlsColor.L = max;
                hlsColor.A = a;
                return hlsColor;
            }


            //luminance
            hlsColor.L = (min + max) / 2;

            //saturation
            if (hlsColor.L < 0.5)
                hlsColor.S = delta / (max + min);
            else
                hlsColor.S = delta / (2 - max - min);

            //hue
            if (r == max)
                hlsColor.H = (g - b) / delta;
            // These are not else-if, so when two channels share the maximum the later check wins.
            if (g == max)
                hlsColor.H = 2 + (b - r) / delta;
            if (b == max)
                hlsColor.H = 4 + (r - g) / delta;

            // A sector of -0.5 gives -30 degrees, which wraps to 330.
            hlsColor.H *= 60;
            if (hlsColor.H < 0)
                hlsColor.H += 360;

            hlsColor.A = a;
            return hlsColor;
        }

        /// <summary>
        /// Converts an HlsColor value to an RGB Color
        /// </summary>
        /// <param name="hlsColor">The HlsColor value to convert</param>
        /// <returns>The converted Color</returns>
        private static Color HlsToRgb(HlsColor hlsColor)
        {
            Color rgbColor = new Color();

            // Zero saturation means gray, with all channels equal to L.
            if (hlsColor.S == 0)
            {
                rgbColor.R = (byte)(hlsColor.L * 255);
                rgbColor.G = (byte)(hlsColor.L * 255);
                rgbColor.B = (byte)(hlsColor.L * 255);
                rgbColor.A = (byte)(hlsColor.A * 255);
                return rgbColor;
            }
            double t2;
            // t2 is the upper bound of the channel range and t1 the lower bound, so t1 + t2 = 2L.
            if (hlsColor.L < 0.5)
                t2 = hlsColor.L * (1.0 + hlsColor.S);
            else
                t2 = hlsColor.L + hlsColor.S - (hlsColor.L * hlsColor.S);

            double t1 = 2.0 * hlsColor.L - t2;

            double h = hlsColor.H / 360.0;
            // Red reads the hue shifted by +1/3, green the hue itself and blue the hue shifted
            // by -1/3.
            double tr = h + (1.0 / 3.0);
            double r = SetColor(t2, t1, tr);

            double tg = h;
            double g = SetColor(t2, t1, tg);

            double tb = h - (1.0 / 3.0);
            double b = SetColor(t2, t1, tb);

            rgbColor.R = (byte)(r * 255);
            rgbColor.G = (byte)(g * 255);
            rgbColor.B = (byte)(b * 255);
            rgbColor.A = (byte)(hlsColor.A * 255);

            return rgbColor;
        }

        /// <summary>
        /// t1 is the high bound and t2 the low bound: SetColor receives t2, t1 from HlsToRgb.
        /// </summary>
        private static double SetColor(double t1, double t2, double t3)
        {
            // Wraps t3 into 0-1, for example -0.2 becomes 0.8.
            if (t3 < 0)
                t3 += 1.0;

            if (t3 > 1)
                t3 -= 1.0;

            double color;

            // Piecewise: the value rises over the first sixth, stays at the high bound until one
            // half, falls until two thirds, then stays at the low bound.
            if ((6.0 * t3) < 1)
            {
                color = t2 + (t1 - t2) * 6.0 * t3;
            }
            else if ((2.0 * t3) < 1)
            {
                color = t1;
            }
            else if ((3.0 * t3) < 2)
            {
                color = (t2 + (t1 - t2) * ((2.0 / 3.0) - t3) * 6);
            }
            else
            {
                color = t2;
            }
            return (color);            
        }
        #endregion

    }
    #endregion

}


#endregion
