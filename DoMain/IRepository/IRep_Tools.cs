/*
 * Declares image and text helpers: watermarking with a picture or text, thumbnails, image format
 * lookup, string splitting and HTML stripping, plus a brand delete and a price update.
 */
using System.Drawing.Imaging;
using System.Drawing;

namespace DoMain.IRepository
{
    public interface IRep_Tools
    {
        /// <summary>
        /// The watermark status, quality and transparency ints are passed straight through; their
        /// meaning is set by the implementation.
        /// </summary>
        void AddImageSignPic(Image img, string filename, string watermarkFilename, int watermarkStatus, int quality, int watermarkTransparency);

        void AddImageSignText(Image img, string filename, string watermarkText, int watermarkStatus, int quality, string fontname, int fontsize);

        /// <summary>
        /// Writes the thumbnail to newImagePath at the given size; ThumbnailImage_Bl takes only the
        /// two paths.
        /// </summary>
        void ThumbnailImage(string oldImagePath, string newImagePath, int newWidth, int newHeight);

        void ThumbnailImage_Bl(string oldImagePath, string newImagePath);

        ImageFormat GetFormat(string name);

        /// <summary>
        /// Takes a source string, a separator and an existing array, returning a string array.
        /// </summary>
        string[] StringSplit(string strSource, string strSplit, string[] attachArray);

        string stripHtml(string strHtml);

        /// <summary>
        /// A brand delete by ID sits in this helper interface.
        /// </summary>
        bool Dele(int brand_ID);

        string StripHT(string strHtml);

        /// <summary>
        /// 更新当前价格
        /// </summary>
        /// <returns></returns>
        bool update_price();
    }
}
