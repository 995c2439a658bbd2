/*
 * Renders a given text as a distorted bitmap. The constructor validates the size, optionally
 * verifies the font family and then draws immediately, so Image is ready once construction
 * finishes. Drawing fills a hatched background and picks the largest bold font size whose measured
 * width fits. It turns the text into a path, warps that path through a random perspective and
 * fills it with a darker hatch. Random small ellipses are scattered on top. The instance owns the
 * bitmap, and Dispose releases it.
 */
namespace Thesis.Utility.VerificationCode
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;

    public class CaptchaImage : IDisposable
    {
        private string text;
        private int width;
        private int height;
        private string familyName;
        private Bitmap image;
        private Random random = new Random();

        public CaptchaImage(string s, int width, int height)
        {
            this.text = s;
            SetDimensions(width, height);
            GenerateImage();
        }

        public CaptchaImage(string s, int width, int height, string familyName)
        {
            this.text = s;
            SetDimensions(width, height);
            SetFamilyName(familyName);
            GenerateImage();
        }

        public string Text
        {
            get { return this.text; }
        }

        public Bitmap Image
        {
            get { return this.image; }
        }

        public int Width
        {
            get { return this.width; }
        }

        public int Height
        {
            get { return this.height; }
        }

        /// <summary>
        /// Dispose(false) releases nothing, because the bitmap is freed only on the disposing path.
        /// </summary>
        ~CaptchaImage()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // After this, Image refers to a disposed bitmap and must not be used.
                image.Dispose();
            }
        }

        private void SetDimensions(int width, int height)
        {
            // Zero or negative sizes are rejected here, before any bitmap is created.
            if (width <= 0)
                throw new System.ArgumentOutOfRangeException("width", width, "Argument out of range, must be greater than zero.");
            if (height <= 0)
                throw new System.ArgumentOutOfRangeException("height", height, "Argument out of range, must be greater than zero.");
            this.width = width;
            this.height = height;
        }

        private void SetFamilyName(string familyName)
        {
            // If the named font is not installed, default to a system font.
            try
            {
                // The trial font only proves that the family can be constructed; it is disposed at
                // once and only the name is kept.
                Font font = new Font(familyName, 12F);
                this.familyName = familyName;
                font.Dispose();
            }
            catch (Exception)
            {
                this.familyName = System.Drawing.FontFamily.GenericSerif.Name;
            }
        }

        private void GenerateImage()
        {
            // Create a new 32-bit bitmap image.
            Bitmap bitmap = new Bitmap(width, height,
                                       PixelFormat.Format32bppArgb);

            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // Set the image quality to the highest.
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // Create a solid background.
                Rectangle rectangle = new Rectangle(0, 0, width, height);
                HatchBrush backgroundBrush = 
                    new HatchBrush(HatchStyle.SmallConfetti, Color.LightGray, Color.White);
                g.FillRectangle(backgroundBrush, rectangle);

                SizeF size;
                // The size starts at height + 1 so the first decrement tries exactly the image
                // height. It then shrinks by one point per pass, so for a height of 50 it tries
                // 50, 49 and so on until the text width fits. If even a 1-point font is too wide,
                // the next pass asks for size 0, which the Font constructor rejects with an
                // exception.
                float fontSize = rectangle.Height + 1;
                Font font = null;

                // Adjust the font size until the text fits within the image.
                do
                {
                    fontSize--;
                    // Each rejected font is disposed before the next one is made, so only the
                    // final font survives; it is released after drawing.
                    if (font != null)
                        font.Dispose();
                    font = new Font(
                        familyName, fontSize, FontStyle.Bold);
                    size = g.MeasureString(text, font);
                } while (size.Width > rectangle.Width);

                // Set up the text format.
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;

                // Create a path using the text and warp it randomly.
                GraphicsPath path = new GraphicsPath();
                path.AddString(text, font.FontFamily, (int)font.Style,
                    font.Size, rectangle, format);
                // Dividing by v = 4 keeps each warped corner within a quarter of the width and
                // height of its own corner. For a 200x50 image, the top-left target lands within
                // [0, 49.75] x [0, 12.25].
                float v = 4F;
                PointF[] points =
                    {
                        new PointF(random.Next(rectangle.Width) / v,
                                   random.Next(rectangle.Height) / v),
                        new PointF(rectangle.Width -
                                   random.Next(rectangle.Width) / v,
                                   random.Next(rectangle.Height) / v),
                        new PointF(random.Next(rectangle.Width) / v,
                                   rectangle.Height -
                                   random.Next(rectangle.Height) / v),
                        new PointF(rectangle.Width -
                                   random.Next(rectangle.Width) / v,
                                   rectangle.Height -
                                   random.Next(rectangle.Height) / v)
                    };
                Matrix matrix = new Matrix();
                matrix.Translate(0F, 0F);
                // The path's bounding rectangle is mapped onto the quadrilateral of random points.
                // The matrix is the identity, since translating by 0,0 changes nothing.
                path.Warp(points, rectangle, matrix, WarpMode.Perspective, 0F);

                // Draw the text.
                backgroundBrush.Dispose();
                // The darker hatch is used both to fill the text and for the noise.
                backgroundBrush = new HatchBrush(
                     HatchStyle.LargeConfetti,
                     Color.LightGray,
                     Color.DarkGray);
                g.FillPath(backgroundBrush, path);
                // Add some random noise.
                int maximum = Math.Max(rectangle.Width, rectangle.Height);
                // The noise count is width*height/30 and each ellipse is at most
                // max(width,height)/50 - 1 pixels on a side. For a 200x50 image that gives 333
                // ellipses of 0–3 pixels. When both sides are below 50, random.Next(0) returns 0,
                // so every ellipse has zero size.
                for (int i = 0; i < (int)(rectangle.Width * rectangle.Height / 30F); i++)
                {
                    int x = random.Next(rectangle.Width);
                    int y = random.Next(rectangle.Height);
                    int w = random.Next(maximum / 50);
                    int h = random.Next(maximum / 50);
                    g.FillEllipse(backgroundBrush, x, y, w, h);
                }
                // The font, brush, format, path and matrix are all released here; only the bitmap
                // outlives this method.
                font.Dispose();
                backgroundBrush.Dispose();
                format.Dispose();
                path.Dispose();
                matrix.Dispose();
            }

            // Set the image.
            image = bitmap;
        }
    }
}
