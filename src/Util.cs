using System.Drawing;

namespace Minotia.DocumentManagement.PACS {
    /// <summary>
    /// Drawing helpers for the PACS viewer
    /// </summary>
    static class Util {
        /// <summary>
        /// Returns a copy of the image, of the same size, with a thin border along its edge;
        /// the image given is left as it was
        /// </summary>
        public static Image DrawImageWithBorder(Image image) {
            var bordered = new Bitmap(image.Width, image.Height);
            using (var gfx = Graphics.FromImage(bordered)) {
                gfx.DrawImage(image, 0, 0, image.Width, image.Height);
                gfx.DrawRectangle(Pens.Gray, 0, 0, image.Width - 1, image.Height - 1);
            }
            return bordered;
        }
    }
}
