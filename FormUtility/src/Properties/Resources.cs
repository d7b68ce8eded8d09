// The images of FormUtility's resources (ExellView's title-bar buttons) are not shipped: each is
// a blank placeholder of the size ExellView shows it at.
using System.Drawing;

namespace FormUtility.Properties
{
    internal class Resources
    {
        internal static Bitmap MinimizeIcon
        {
            get { return new Bitmap(32, 32); }
        }

        internal static Bitmap CloseIcon
        {
            get { return new Bitmap(32, 32); }
        }
    }
}
