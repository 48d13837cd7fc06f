using System.Drawing;

namespace MapPlatform.Properties
{
    /// <summary>
    /// The button images. The art is missing, so each is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap colorPickBlank
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap rticon_550
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap Help
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
