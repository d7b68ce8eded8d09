/*
 * Builds a two-stop radial gradient brush for use as a background.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace FormUtility
{
    public class ClassBackground
    {
        /// <summary>
        /// Center and RadiusX/RadiusY set the outer ellipse; GradientOrigin is the point where
        /// offset 0 begins.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RadialGradientBrush getBackground(Point center, Point gradiantOrigin, double radiusX, double radiusY, Color color1, double offset1, Color color2)
        {
            RadialGradientBrush gBrush = new RadialGradientBrush()
            {
                Center = center,
                GradientOrigin = gradiantOrigin,
                RadiusX = radiusX,
                RadiusY = radiusY
            };

            GradientStopCollection gsc = new GradientStopCollection();
            GradientStop gs = new GradientStop() { Color = color1, Offset = offset1 };
            gsc.Add(gs);
            // The second stop keeps the default offset of 0. With offset1 0.7, color2 sits at the
            // gradient origin and blends into color1 at 70 percent of the radius.
            gs = new GradientStop() { Color = color2 };
            gsc.Add(gs);
            gBrush.GradientStops = gsc;
            return gBrush;
        }
    }
}
