/*
 * Makes a four-character captcha code and renders it as a PNG into the HTTP response. CreateWord
 * picks each character from a set that leaves out i, l, o, 0 and 1. DrawString paints the code
 * over ten random silver lines. Both methods lock the one Random held by the shared createVali
 * instance, since Random is not safe for concurrent use.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

namespace goodHelper.Common
{
    /// <summary>
    /// 生成验证码图片
    /// </summary>
    public class CreateValidate
    {
        public static CreateValidate createVali = new CreateValidate();

        private const string chars = "abcdefghjkmnpqrstuvwxyz23456789";
        private Random random = new Random();

        /// <summary>
        /// 生成4位验证码
        /// </summary>
        public string CreateWord()
        {
            char[] code = new char[4];
            lock (random)
            {
                for (int i = 0; i < code.Length; i++)
                {
                    code[i] = chars[random.Next(chars.Length)];
                }
            }
            return new string(code);
        }

        /// <summary>
        /// 将验证码画成图片输出
        /// </summary>
        public void DrawString(string code, HttpResponse response)
        {
            // Width follows the code: four characters give 4 * 16 + 10 = 74 by 24 pixels.
            using (Bitmap image = new Bitmap(code.Length * 16 + 10, 24))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                lock (random)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        g.DrawLine(Pens.Silver, random.Next(image.Width), random.Next(image.Height), random.Next(image.Width), random.Next(image.Height));
                    }
                }
                g.DrawString(code, font, Brushes.DarkBlue, 3, 1);
                image.Save(ms, ImageFormat.Png);
                // ClearContent drops any buffered output so the body holds only the PNG bytes.
                response.ClearContent();
                response.ContentType = "image/png";
                response.BinaryWrite(ms.ToArray());
            }
        }
    }
}
