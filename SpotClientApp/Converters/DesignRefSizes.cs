/*
 * Scales design measurements from a 414 by 736 reference layout to the current main display,
 * measured in device-independent units. The string overloads parse with the invariant culture and
 * forward to Scale or ScaleFont. Scale stretches a value along one axis, while ScaleFont stretches
 * it by screen area.
 */
using System;
using System.Globalization;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SpotClientApp.Converters
{
    class DesignRefSizes
    {
        /// <summary>
        /// Reference layout size in device-independent units; Scale divides by one of these.
        /// </summary>
        public const double Width = 414;
        public const double Height = 736;
        
        public static double ScaleHeight(string  valueStr)
        {
            return Scale(Double.Parse(valueStr, CultureInfo.InvariantCulture));
        }

        public static double ScaleWidth(string valueStr)
        {
            return Scale(Double.Parse(valueStr, CultureInfo.InvariantCulture),true);
        }

        public static double Scale(double valueToScale, bool width = false)
        {
            var metrics = DeviceDisplay.MainDisplayInfo;
            double screenDensity = metrics.Density;
            // Dividing pixels by density gives device-independent units, which can be compared
            // with the reference sizes.
            var screenHeight = metrics.Height / screenDensity;
            var screenWidth = metrics.Width / screenDensity;
            var screenValue = width ? screenWidth : screenHeight;
            var refValue = width ? Width : Height;

            //perform calculation
            var result = valueToScale * screenValue / refValue;
            // Example: 100 on a screen 1472 pixels high at density 2 gives 100 * 736 / 736 = 100.
            // The result keeps three decimals.
            return Math.Round(result, 3);
        }

        public static double ScaleFont(string valueStr)
        {
            return ScaleFont(Double.Parse(valueStr, CultureInfo.InvariantCulture));
        }

        public static double ScaleFont(double valueToScale)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                // Android fonts are reduced by 10% before area scaling.
                valueToScale *= 0.9;
            }

            var metrics = DeviceDisplay.MainDisplayInfo;
            var screenHeight = metrics.Height / metrics.Density;
            var screenWidth = metrics.Width / metrics.Density;

            //calculate the screen pixel amount
            var screenDepth = screenHeight * screenWidth;
            //define reference value for comparison
            var reference = 304704;
            //perform calculation
            var result = valueToScale * screenDepth / reference;
            // The reference 304704 equals Width times Height, so a screen of the reference area
            // leaves a non-Android size unchanged. Truncation then drops fractions, so 15.9
            // becomes 15.
            return Math.Truncate(result);
        }
    }
}
