// Stand-in for FFImageLoading's SVG image view and its renderer set-up (the package is not served here):
// the view is a plain Forms Image, so Source and Aspect behave as on any image.
using Xamarin.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : Image
    {
    }
}

namespace FFImageLoading.Forms.Platform
{
    public static class CachedImageRenderer
    {
        // Nothing to set up: no platform renderer draws the image here.
        public static void Init(bool? enableFastRenderer)
        {
        }
    }
}
