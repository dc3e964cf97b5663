/*
 * Converts HSL to an opaque RGB colour. Hue 0, saturation 100 and lightness 50 give q = 1 and p =
 * 0. The channels then read t = 1/3, 0 and 2/3, which gives pure red (255, 0, 0).
 */
using System;
using System.Windows.Media;

namespace QUANOTIA.SubPrograms
{
	public static class ColorConversion
	{
		/// <summary>
		/// Converts hue (0 to 360), saturation and lightness (0 to 100) into an opaque RGB colour.
		/// </summary>
		public static Color ConvertHslToRgb(short hue, short saturation, short lightness)
		{
			double h = hue / 360.0, s = saturation / 100.0, l = lightness / 100.0;
			double q = l < 0.5 ? l * (1 + s) : l + s - l * s;
			double p = 2 * l - q;
			return Color.FromArgb(255, Channel(p, q, h + 1 / 3.0), Channel(p, q, h), Channel(p, q, h - 1 / 3.0));
		}

		private static byte Channel(double p, double q, double t)
		{
			if (t < 0) t += 1;
			if (t > 1) t -= 1;
			double v = t < 1 / 6.0 ? p + (q - p) * 6 * t : t < 0.5 ? q : t < 2 / 3.0 ? p + (q - p) * (2 / 3.0 - t) * 6 : p;
			return (byte)Math.Round(v * 255);
		}
	}
}
