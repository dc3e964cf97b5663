/*
 * A WPF window where the user picks a colour with hue, saturation, lightness and opacity sliders
 * and sees it live. Each slider handler updates its value label, then redraws the preview
 * rectangle and whichever gradient scales depend on that slider. The saturation and lightness
 * sliders run inverted, so a slider value v stands for 100 − v percent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QUANOTIA.SubPrograms
{
	/// <summary>
	/// Logika interakcji dla klasy HslaTransformatorWindow.xaml
	/// </summary>
	public partial class HslaTransformatorWindow : Window
	{
		public HslaTransformatorWindow()
		{
			InitializeComponent();
		}

		private void Change_Hue(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			// Value-changed handlers can fire while InitializeComponent is still building the
			// window, before these fields are assigned, so the handler returns early until then.
			if (HueValue == null || HueSwitcher == null) return;

			HueValue.Content = ((short)HueSwitcher.Value).ToString() + " °";

			PreparePreview();
			PrepareSaturationScala();
			PrepareOpacityScala();
		}

		private void Change_Saturation(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (SaturationValue == null || SaturationSwitcher == null) return;

			// The shown percentage is inverted: a slider at 30 displays "70 %".
			SaturationValue.Content = (100 - (short)SaturationSwitcher.Value).ToString() + " %";

			PreparePreview();
			PrepareOpacityScala();
		}

		private void Change_Lightness(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (LightnessValue == null || LightnessSwitcher == null) return;

			LightnessValue.Content = (100 - (short)LightnessSwitcher.Value).ToString() + " %";

			PreparePreview();
			PrepareOpacityScala();
		}

		private void Change_Opacity(object sender, RoutedPropertyChangedEventArgs<double> e)
		{
			if (OpacityValue == null || OpacitySwitcher == null) return;

			// The slider value is scaled down by 100 and rounded to two places, so 75 shows as
			// 0.75.
			OpacityValue.Content = (Math.Round((OpacitySwitcher.Value / 100), 2)).ToString();

			PreparePreview();
			PrepareOpacityScala();
		}

		private void PreparePreview()
		{
			Color c = ColorConversion.ConvertHslToRgb((short)HueSwitcher.Value, (short)(100 - ((short)SaturationSwitcher.Value)), (short)(100 - ((short)LightnessSwitcher.Value)));
			// Alpha is the slider fraction times 255, so 50 gives 127.5, which Convert.ToByte
			// rounds to 128.
			c.A = Convert.ToByte((OpacitySwitcher.Value / 100) * 255);
			PreviewDialog.Fill = new SolidColorBrush(c);
		}

		private void PrepareSaturationScala()
		{
			LinearGradientBrush SaturationGradient = new LinearGradientBrush();
			SaturationGradient.StartPoint = new Point(.5, 0);
			SaturationGradient.EndPoint = new Point(.5, 1);
			// The saturation scale runs from the fully saturated hue at lightness 50 to white.
			SaturationGradient.GradientStops.Add(new GradientStop(ColorConversion.ConvertHslToRgb((short)HueSwitcher.Value, 100, 50), 0));
			SaturationGradient.GradientStops.Add(new GradientStop(Colors.White, 1));
			// Rotating the vertical gradient by −90° makes it run horizontally.
			SaturationGradient.RelativeTransform = new RotateTransform() { Angle = -90, CenterX = 0.5, CenterY = 0.5 };
			SaturationRectangle.Fill = SaturationGradient;
		}

		private void PrepareOpacityScala()
		{
			LinearGradientBrush OpacityGradient = new LinearGradientBrush();
			OpacityGradient.StartPoint = new Point(.5, 0);
			OpacityGradient.EndPoint = new Point(.5, 1);
			// Unlike the saturation scale, this one starts from the current full colour, so it
			// must be rebuilt whenever any of the three sliders changes.
			OpacityGradient.GradientStops.Add(new GradientStop(ColorConversion.ConvertHslToRgb((short)HueSwitcher.Value, (short)(100 - ((short)SaturationSwitcher.Value)), (short)(100 - ((short)LightnessSwitcher.Value))), 0));
			OpacityGradient.GradientStops.Add(new GradientStop(Colors.White, 1));
			OpacityGradient.RelativeTransform = new RotateTransform() { Angle = 90, CenterX = 0.5, CenterY = 0.5 };
			OpacityRectangle.Fill = OpacityGradient;
		}
	}
}
