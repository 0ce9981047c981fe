using System.Drawing;

namespace ProSeriesInstaller
{
    /// <summary>
    /// Billboard is used to display an image on the screen, asking the user to do something.
    /// 
    /// It has an image and an optional link.
    /// </summary>
    internal class Billboard
    {
        public Bitmap Image { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// A null Url means the billboard has no link.
        /// </summary>
        public Billboard(Bitmap image, string url = null)
        {
            Image = image;
            Url = url;
        }
    }
}
