/*
 * Screens requests, resizes and watermarks images, strips HTML and refreshes brand price ranges.
 * The three static request checks read HttpContext.Current and report true when a cookie, form or
 * query value matches Bad_Chars, or when the referrer host differs from the site's. Thumbnail and
 * watermark methods draw onto a new Bitmap and end in Save, which takes the format from the file
 * extension via GetFormat and applies a quality only to JPEG. update_price derives price ranges
 * from model parameters and posted dealer prices and commits them in one SaveChanges.
 */
using System;
using System.Collections.Specialized;
using System.Data.Entity;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using DoMain.DB_Context;
using DoMain.IRepository;
using DoMain.Models;

namespace DoMain.Repository
{
    /// <summary>
    /// 工具：缩略图、水印、过滤HTML、请求过滤
    /// </summary>
    public class Rep_Tools : IRep_Tools
    {
        /// <summary>
        /// Used only by update_price.
        /// </summary>
        private Soltato_DB objDB = new Soltato_DB();

        /// <summary>
        /// 等比缩略图的最大宽度
        /// </summary>
        private const int Thumb_Width = 200;

        /// <summary>
        /// SQL注入字符：引号、注释、xp_存储过程，以及后跟空白的关键字
        /// </summary>
        private static readonly Regex Bad_Chars = new Regex(@"'|--|/\*|\bxp_|\b(exec|execute|insert|select|delete|update|drop|truncate|declare|alter)\b\s", RegexOptions.IgnoreCase);

        /// <summary>
        /// Cookie含恶意字符时返回true
        /// </summary>
        public static bool CookieData_site()
        {
            HttpCookieCollection cookies = HttpContext.Current.Request.Cookies;
            for (int i = 0; i < cookies.Count; i++)
            {
                // Cookie values are URL-decoded first so encoded quotes such as %27 are caught;
                // null values are skipped.
                if (cookies[i].Value != null && Bad_Chars.IsMatch(HttpUtility.UrlDecode(cookies[i].Value)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 来源主机与本站主机不同时返回true（非本网站提交）
        /// </summary>
        public static bool referer_site()
        {
            HttpRequest request = HttpContext.Current.Request;
            // A request with no Referer counts as coming from this site; the host comparison
            // ignores case, scheme and port.
            return request.UrlReferrer != null && !string.Equals(request.UrlReferrer.Host, request.Url.Host, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Post或Get数据含恶意字符时返回true
        /// </summary>
        public static bool PostData_site()
        {
            HttpRequest request = HttpContext.Current.Request;
            // Form is checked before QueryString, and the first hit stops the scan.
            return Has_Bad(request.Form) || Has_Bad(request.QueryString);
        }

        private static bool Has_Bad(NameValueCollection values)
        {
            foreach (string key in values.AllKeys)
            {
                string value = values[key];
                // Values are tested as ASP.NET has already decoded them; a key with a null value
                // is skipped.
                if (value != null && Bad_Chars.IsMatch(value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 按指定宽高生成缩略图
        /// </summary>
        public void ThumbnailImage(string oldImagePath, string newImagePath, int newWidth, int newHeight)
        {
            using (Image img = Image.FromFile(oldImagePath))
            {
                // Stretches to exactly newWidth x newHeight without keeping the aspect ratio.
                Resize_Save(img, newImagePath, newWidth, newHeight);
            }
        }

        /// <summary>
        /// 等比缩略图，宽度不超过Thumb_Width
        /// </summary>
        public void ThumbnailImage_Bl(string oldImagePath, string newImagePath)
        {
            using (Image img = Image.FromFile(oldImagePath))
            {
                // Never enlarges: an 800x600 image becomes 200x150, while 150x90 stays 150x90.
                int width = Math.Min(img.Width, Thumb_Width);
                // Integer division truncates, and Max keeps a very wide image at least 1 pixel
                // tall: 1000x3 gives 3*200/1000 = 0, raised to 1.
                int height = Math.Max(1, img.Height * width / img.Width);
                Resize_Save(img, newImagePath, width, height);
            }
        }

        private void Resize_Save(Image img, string filename, int width, int height)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.DrawImage(img, 0, 0, width, height);
                // Quality 90 takes effect only when filename names a JPEG.
                Save(bmp, filename, 90);
            }
        }

        /// <summary>
        /// 图片水印。watermarkStatus为位置1-9（1左上…9右下），quality为JPEG质量1-100，
        /// watermarkTransparency为不透明度1-10（大于10按百分比）
        /// </summary>
        public void AddImageSignPic(Image img, string filename, string watermarkFilename, int watermarkStatus, int quality, int watermarkTransparency)
        {
            using (Bitmap bmp = new Bitmap(img))
            {
                // A missing watermark file still saves an unmarked copy.
                if (File.Exists(watermarkFilename))
                {
                    using (Image mark = Image.FromFile(watermarkFilename))
                    using (Graphics g = Graphics.FromImage(bmp))
                    using (ImageAttributes attr = new ImageAttributes())
                    {
                        // Values up to 10 are tenths and larger ones percent: 7 gives 0.7, 35
                        // gives 0.35.
                        float alpha = watermarkTransparency > 10 ? watermarkTransparency / 100f : watermarkTransparency / 10f;
                        // Only the alpha channel (Matrix33) is scaled; 0, negatives or anything
                        // over 100 fall back to half opacity.
                        attr.SetColorMatrix(new ColorMatrix { Matrix33 = alpha <= 0 || alpha > 1 ? 0.5f : alpha });
                        Point p = Position(watermarkStatus, bmp.Size, mark.Size);
                        // Drawn at the watermark's own pixel size, unscaled.
                        g.DrawImage(mark, new Rectangle(p, mark.Size), 0, 0, mark.Width, mark.Height, GraphicsUnit.Pixel, attr);
                    }
                }
                // The caller's img is disposed here and must not be used afterwards; releasing it
                // before Save frees the file lock Image.FromFile holds when the output path is the
                // source file.
                img.Dispose();
                Save(bmp, filename, quality);
            }
        }

        /// <summary>
        /// 文字水印。watermarkStatus为位置1-9，quality为JPEG质量1-100
        /// </summary>
        public void AddImageSignText(Image img, string filename, string watermarkText, int watermarkStatus, int quality, string fontname, int fontsize)
        {
            using (Bitmap bmp = new Bitmap(img))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                using (Font font = new Font(fontname, fontsize, FontStyle.Regular, GraphicsUnit.Pixel))
                using (Brush shadow = new SolidBrush(Color.FromArgb(153, 0, 0, 0)))
                using (Brush brush = new SolidBrush(Color.FromArgb(153, 255, 255, 255)))
                {
                    // Null text draws nothing, but the image is still re-saved.
                    string text = watermarkText ?? "";
                    SizeF size = g.MeasureString(text, font);
                    // The measured size is rounded up so the position is computed from a
                    // whole-pixel box.
                    Point p = Position(watermarkStatus, bmp.Size, Size.Ceiling(size));
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    // A black shadow one pixel down and right, then white text on top, both at
                    // alpha 153 (60%).
                    g.DrawString(text, font, shadow, p.X + 1, p.Y + 1);
                    g.DrawString(text, font, brush, p.X, p.Y);
                }
                // Disposed before Save for the same reason as in AddImageSignPic.
                img.Dispose();
                Save(bmp, filename, quality);
            }
        }

        /// <summary>
        /// 水印左上角坐标：1-3上排，4-6中排，7-9下排；其他值按9（右下）
        /// </summary>
        private static Point Position(int status, Size image, Size mark)
        {
            // An out-of-range status maps to index 8, bottom right.
            int index = status >= 1 && status <= 9 ? status - 1 : 8;
            int margin = 10;
            // index % 3 picks the left margin, the centre or the right margin: image width 500 and
            // mark 100 give x 10, 200 or 390; y works the same way by row.
            int x = margin + (image.Width - mark.Width - 2 * margin) * (index % 3) / 2;
            int y = margin + (image.Height - mark.Height - 2 * margin) * (index / 3) / 2;
            // A mark larger than the image would give negative coordinates, which are clamped to
            // 0.
            return new Point(Math.Max(0, x), Math.Max(0, y));
        }

        /// <summary>
        /// 按扩展名格式保存，JPEG带质量参数
        /// </summary>
        private void Save(Image img, string filename, int quality)
        {
            ImageFormat format = GetFormat(filename);
            ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().FirstOrDefault(c => c.FormatID == ImageFormat.Jpeg.Guid);
            // Non-JPEG targets, or a system without a JPEG encoder, save with default settings and
            // ignore quality.
            if (!format.Equals(ImageFormat.Jpeg) || codec == null)
            {
                img.Save(filename, format);
                return;
            }
            using (EncoderParameters ps = new EncoderParameters(1))
            {
                // Quality is clamped into 1..100 and passed as a long, the type the Quality
                // parameter takes.
                ps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Math.Max(1, Math.Min(100, quality)));
                img.Save(filename, codec, ps);
            }
        }

        /// <summary>
        /// 根据文件名（或扩展名）取图片格式，未知的按JPEG
        /// </summary>
        public ImageFormat GetFormat(string name)
        {
            name = name ?? "";
            // Takes the text after the last dot, or the whole string when there is none, so "png"
            // alone works: photo.PNG gives Png, while photo.jpeg or no extension gives Jpeg.
            switch (name.Substring(name.LastIndexOf('.') + 1).ToLower())
            {
                case "gif": return ImageFormat.Gif;
                case "png": return ImageFormat.Png;
                case "bmp": return ImageFormat.Bmp;
                case "tif":
                case "tiff": return ImageFormat.Tiff;
                default: return ImageFormat.Jpeg;
            }
        }

        /// <summary>
        /// 按字符串分割strSource，再把attachArray追加在后面
        /// </summary>
        public string[] StringSplit(string strSource, string strSplit, string[] attachArray)
        {
            // A null or empty source yields only attachArray's items; adjacent separators keep
            // empty entries.
            string[] parts = string.IsNullOrEmpty(strSource) ? new string[0] : strSource.Split(new string[] { strSplit }, StringSplitOptions.None);
            return attachArray == null ? parts : parts.Concat(attachArray).ToArray();
        }

        /// <summary>
        /// 过滤HTML：去掉脚本、样式、标签和&amp;nbsp;，合并空白
        /// </summary>
        public string stripHtml(string strHtml)
        {
            if (string.IsNullOrEmpty(strHtml))
            {
                return "";
            }
            // Script and style blocks go first together with their content, matching the closing
            // tag name via \1, so their code is not left behind as text.
            string text = Regex.Replace(strHtml, @"<(script|style)\b[^>]*>[\s\S]*?</\1\s*>", "", RegexOptions.IgnoreCase);
            // Tags and &nbsp; become spaces rather than nothing, so words on either side stay
            // apart.
            text = Regex.Replace(text, @"<[^>]*>|&nbsp;", " ", RegexOptions.IgnoreCase);
            // "<p>a</p><p>b&nbsp;c</p>" becomes "a b c".
            return Regex.Replace(text, @"\s+", " ").Trim();
        }

        /// <summary>
        /// 过滤HTML标签
        /// </summary>
        public string StripHT(string strHtml)
        {
            return new Rep_Auto_Company_Message().StripHT(strHtml);
        }

        /// <summary>
        /// 删除品牌
        /// </summary>
        public bool Dele(int brand_ID)
        {
            return new Rep_Auto_Car_Brand().Dele(brand_ID);
        }

        /// <summary>
        /// 更新当前价格：Factory_Min/Max_Price取车型厂商指导价区间，Min/Max_Price取已审核经销商报价区间
        /// </summary>
        public bool update_price()
        {
            // Loads every brand into the context so each Find below is answered from memory
            // instead of one query per brand.
            objDB.Auto_Car_Brands.Load();
            // Grouping and Min/Max run in the database; brands with no positive guide price keep
            // their current values.
            var factory = objDB.Auto_CanShus.Where(c => c.厂商指导价 > 0).GroupBy(c => c.Brand_ID)
                .Select(g => new { ID = g.Key, Min = g.Min(c => c.厂商指导价), Max = g.Max(c => c.厂商指导价) }).ToList();
            foreach (var f in factory)
            {
                Auto_Car_Brand brand = objDB.Auto_Car_Brands.Find(f.ID);
                if (brand != null)
                {
                    brand.Factory_Min_Price = f.Min;
                    brand.Factory_Max_Price = f.Max;
                }
            }
            // Only posted (If_Post) dealer prices above zero count; brands without any keep their
            // current Min_Price and Max_Price.
            var dealer = objDB.Auto_Car_Prices.Where(c => c.If_Post && c.Dealer_Price > 0).GroupBy(c => c.Brand_ID)
                .Select(g => new { ID = g.Key, Min = g.Min(c => c.Dealer_Price), Max = g.Max(c => c.Dealer_Price) }).ToList();
            foreach (var d in dealer)
            {
                Auto_Car_Brand brand = objDB.Auto_Car_Brands.Find(d.ID);
                if (brand != null)
                {
                    brand.Min_Price = d.Min;
                    brand.Max_Price = d.Max;
                }
            }
            // Returns false when no range changed.
            return objDB.SaveChanges() > 0;
        }
    }
}
