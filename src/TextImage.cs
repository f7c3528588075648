using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;

namespace TextImageGenerator
{

    /// <summary>
    /// This is the main class that generates the text image output.
    /// </summary>
    public class TextImage
    {

        #region Member Variables

        private string _text;
        private Font _font;
        private Color _fontColor;
        private Color _fontColor2;
        private Color _backgroundColor;
        private Color _backgroundColor2;
        private OutputImageType _imageType;
        private BackgroundFillType _backgroundFillType;
        private FontFillType _fontFillType;
        private LinearGradientMode _fontFillLinearGradientMode;
        private LinearGradientMode _backgroundFillLinearGradientMode;
        private HatchStyle _fontFillHatchStyle;
        private HatchStyle _backgroundFillHatchStyle;
        private StringFormat _stringFormat;
        private int _imageWidth;
        private int _imageHeight;
        private Graphics _g;

        #endregion

        #region Properties

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        public Font Font
        {
            get { return _font; }
            set { _font = value; }
        }
        public Color FontColor
        {
            get { return _fontColor; }
            set { _fontColor = value; }
        }
        public Color FontColor2
        {
            get { return _fontColor2; }
            set { _fontColor2 = value; }
        }
        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set { _backgroundColor = value; }
        }
        public Color BackgroundColor2
        {
            get { return _backgroundColor2; }
            set { _backgroundColor2 = value; }
        }
        public OutputImageType ImageType
        {
            get { return _imageType; }
            set { _imageType = value; }
        }
        public BackgroundFillType BackgroundFill
        {
            get { return _backgroundFillType; }
            set { _backgroundFillType = value; }
        }
        public FontFillType FontFill
        {
            get { return _fontFillType; }
            set { _fontFillType = value; }
        }
        public LinearGradientMode FontFillLinearGradientMode
        {
            get { return _fontFillLinearGradientMode; }
            set { _fontFillLinearGradientMode = value; }
        }
        public LinearGradientMode BackgroundFillLinearGradientMode
        {
            get { return _backgroundFillLinearGradientMode; }
            set { _backgroundFillLinearGradientMode = value; }
        }
        public HatchStyle FontFillHatchStyle
        {
            get { return _fontFillHatchStyle; }
            set { _fontFillHatchStyle = value; }
        }
        public HatchStyle BackgroundFillHatchStyle
        {
            get { return _backgroundFillHatchStyle; }
            set { _backgroundFillHatchStyle = value; }
        }
        public StringFormat StringFormat
        {
            get { return _stringFormat; }
            set { _stringFormat = value; }
        }

        private Point ptTopLeft
        {
            get { return new Point(0, 0); }
        }
        private Point ptTopCenter
        {
            get { return new Point(_imageWidth / 2, 0); }
        }
        private Point ptTopRight
        {
            get { return new Point(_imageWidth - 1, 0); }
        }
        private Point ptMiddleLeft
        {
            get { return new Point(0, _imageHeight / 2); }
        }
        private Point ptMiddleCenter
        {
            get { return new Point(_imageWidth / 2, _imageHeight / 2); }
        }
        private Point ptMiddleRight
        {
            get { return new Point(_imageWidth, _imageHeight / 2); }
        }
        private Point ptBottomLeft
        {
            get { return new Point(0, _imageHeight); }
        }
        private Point ptBottomCenter
        {
            get { return new Point(_imageWidth / 2, _imageHeight - 1); }
        }
        private Point ptBottomRight
        {
            get { return new Point(_imageWidth - 1, _imageHeight - 1); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Create and initialize a new TextImage object.
        /// </summary>
        public TextImage()
        {

            this.InitializeProperties();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize all the properties of the TextImage instance.
        /// </summary>
        private void InitializeProperties()
        {

            // A 1x1 size keeps the point properties and brushes valid before the first measurement
            // sets the real size.
            _imageWidth = 1;
            _imageHeight = 1;
            _text = "ERROR: No text specified.";
            _fontColor = Color.Red;
            _fontColor2 = Color.Red;
            _backgroundColor = Color.White;
            _backgroundColor2 = Color.White;
            _font = new Font("Arial", 10);
            _imageType = OutputImageType.PNG;
            _backgroundFillType = BackgroundFillType.Solid;
            _fontFillType = FontFillType.Solid;
            // GenericTypographic returns a new StringFormat on each access, so changing its
            // alignment here alters only this instance's copy.
            _stringFormat = StringFormat.GenericTypographic;
            // Centring on both axes, together with the drawing rectangle that covers the whole
            // bitmap, keeps the text in the middle of the image whatever the rounding of its size.
            _stringFormat.Alignment = StringAlignment.Center;
            _stringFormat.LineAlignment = StringAlignment.Center;
            _fontFillLinearGradientMode = LinearGradientMode.ForwardDiagonal;
            _backgroundFillLinearGradientMode = LinearGradientMode.ForwardDiagonal;
            _fontFillHatchStyle = HatchStyle.Cross;
            _backgroundFillHatchStyle = HatchStyle.Cross;
            _g = null;

        } // end InitializeProperties

        /// <summary>
        /// Generate the BMP image.
        /// </summary>
        /// <returns>A System.Drawing.Bitmap object</returns>
        private Bitmap GenerateBMP()
        {

            // Determine the image dimensions based on the text and font size.
            this.GetImageDimensionsForText(_font);

            // Create a bitmap into which text and/or images will be rendered. A transparent
            // background needs the alpha channel of a 32 bpp bitmap.
            var bmp = new Bitmap(_imageWidth, _imageHeight,
                _backgroundFillType == BackgroundFillType.Transparent ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb);

            // Instantiate a new graphics "context" which is referenced
            // by the private member variable "g".
            _g = Graphics.FromImage(bmp);

            // These settings apply only to this context; they are set again on each new context,
            // because Generate creates a new bitmap every time.
            _g.CompositingQuality = CompositingQuality.AssumeLinear;
            _g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            _g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            _g.SmoothingMode = SmoothingMode.AntiAlias;

            // Based on the type of background fill, colorize the background
            // of the bitmap appropriately.
            this.SetImageBackground();

            // Based on the type of font fill, draw the appropriate text into
            // the bitmap.
            this.DrawImageText(_font);

            // Release the context; the bitmap keeps what was drawn into it.
            _g.Dispose();

            // Return the completed bitmap so that it can be converted to a
            // .NET MemoryStream for display in the UI or saving to the disk.
            return bmp;

        } // end GenerateBMP

        #endregion

        #region Public Methods

        /// <summary>
        /// Generate the image based on the properties specified in the 
        /// TextImage instance.
        /// </summary>
        /// <returns>.NET Memory Stream containing the image.</returns>
        public MemoryStream Generate()
        {

            // Declare a new memory stream that will be returned and that
            // represents the generated image.
            MemoryStream ms = new MemoryStream();

            // Based on the determined output image type, call the appropriate
            // routine and convert the bitmap into a .NET memory stream object.
            switch (_imageType)
            {
                // Each case builds a new bitmap, so every call measures and draws afresh with the
                // current property values.
                case OutputImageType.BMP:
                    using (var bmp = this.GenerateBMP()) bmp.Save(ms, ImageFormat.Bmp);
                    break;
                case OutputImageType.JPG:
                    using (var bmp = this.GenerateBMP()) bmp.Save(ms, ImageFormat.Jpeg);
                    break;
                case OutputImageType.PNG:
                    using (var bmp = this.GenerateBMP()) bmp.Save(ms, ImageFormat.Png);
                    break;
                // An image type outside the three listed cases falls back to BMP output.
                default:
                    using (var bmp = this.GenerateBMP()) bmp.Save(ms, ImageFormat.Bmp);
                    break;
            }

            // The stream position is left at the end of the written image, so a reader must seek
            // to zero before reading it.
            return ms;

        } // end Generate

        /// <summary>
        /// Determine the total number of pixels required for the image base
        /// on the text and the font size specified.
        /// </summary>
        /// <param name="font">The font used to render the text.</param>
        private void GetImageDimensionsForText(Font font)
        {

            // Define a dummy Bitmap object. Don't think there is a better way to
            // do this in .NET.
            var bmp = new Bitmap(1, 1);

            // Create the graphics context from the dummy Bitmap.
            var g = Graphics.FromImage(bmp);

            // Use the context to determine what text will take up when rendered
            // in an image.
            var textSize = g.MeasureString(_text, font);

            // Set the image height and width based on the size required to
            // render the text given the selected font. Note the converstion
            // to Int32 rather than implicit conversion due to the fact that
            // the size data type is System.Drawing.SizeF.
            _imageWidth = System.Convert.ToInt32(textSize.Width) + 1;
            // MeasureString returns fractional sizes; rounding plus one pixel keeps the last
            // column and row of glyphs inside the bitmap. For example, a measured width of 57.4
            // gives 57 + 1 = 58 pixels.
            _imageHeight = System.Convert.ToInt32(textSize.Height) + 1;

            // Release the context and the bitmap.
            g.Dispose();
            bmp.Dispose();
            g = null;
            // The measuring bitmap and its context only serve for measurement; the real bitmap is
            // created afterwards at the computed size.
            bmp = null;

        } // end GetImageDimensionsForText

        /// <summary>
        /// Based on the type of background fill, colorize the background
        /// of the bitmap appropriately.
        /// </summary>
        private void SetImageBackground()
        {

            // Instantiate a new rectangle with the height and width of 
            // the image.
            Rectangle r = new Rectangle(0, 0, _imageWidth, _imageHeight);

            // Based on the specified background type, fill the bitmap accordingly.
            switch (_backgroundFillType)
            {

                // Clear paints every pixel, so the rectangle is not needed for a solid fill.
                case BackgroundFillType.Solid:
                    // Fill the entire bitmap using the specified solid color.
                    _g.Clear(_backgroundColor);
                    break;

                // The gradient runs across the full rectangle, so the two colours reach the image
                // edges in the chosen mode.
                case BackgroundFillType.Gradient:
                    // Gradient background fill, so instantiate a linear
                    // gradient brush using the specified starting and ending
                    // colors.
                    LinearGradientBrush lb =
                        new LinearGradientBrush(r, _backgroundColor,
                        _backgroundColor2, _backgroundFillLinearGradientMode);

                    // Fill the entire bitmap using the configured brush.
                    _g.FillRectangle(lb, r);

                    // Release the brush.
                    lb.Dispose();
                    lb = null;
                    break;

                // The hatch pattern uses the first background colour for the lines and the second
                // for the space between them.
                case BackgroundFillType.Hatch:
                    // Use a hatch style of colorization for the bitmap 
                    // background.
                    HatchBrush hb =
                        new HatchBrush(_backgroundFillHatchStyle,
                        _backgroundColor, _backgroundColor2);

                    // Fill with the configured brush and hatch style.
                    _g.FillRectangle(hb, r);

                    // Release the brush.
                    hb.Dispose();
                    hb = null;
                    break;

                // The bitmap has an alpha channel for this fill, and every pixel is cleared to
                // fully transparent.
                case BackgroundFillType.Transparent:
                    _g.Clear(Color.Transparent);
                    break;

                default:
                    // Fill with solid color.
                    _g.Clear(_backgroundColor);
                    break;

            }

        } // end SetImageBackground

        /// <summary>
        /// Based on the type of font fill, draw the appropriate text into
        /// the bitmap.
        /// </summary>
        /// <param name="font">The font used to render the text.</param>
        private void DrawImageText(Font font)
        {

            // Instantiate a new rectangle with the specified height and width
            // of the bitmap.
            Rectangle r = new Rectangle(0, 0, _imageWidth, _imageHeight);

            // Text is drawn after the background, so it always sits on top of any fill.
            switch (_fontFillType)
            {
                case FontFillType.Solid:
                    // Solid color, single brush.
                    using (var sb = new SolidBrush(_fontColor))
                        _g.DrawString(_text, font, sb,
                            r, _stringFormat);
                    break;

                // The text gradient is laid over the whole image rectangle rather than the glyph
                // bounds, so the colours shift with the position of the text in the picture.
                case FontFillType.Gradient:
                    // Gradient brush, with font color 1 and 2.
                    LinearGradientBrush lb = new LinearGradientBrush(r,
                        _fontColor, _fontColor2, _fontFillLinearGradientMode);

                    // Draw the text in the brush, and at the specified coordinates.
                    _g.DrawString(_text, font, lb,
                        r, _stringFormat);

                    // Release the brush.
                    lb.Dispose();
                    lb = null;
                    break;

                // As with the background, the first colour draws the hatch lines and the second
                // fills between them.
                case FontFillType.Hatch:
                    HatchBrush hb = new HatchBrush(_fontFillHatchStyle,
                        _fontColor, _fontColor2);
                    _g.DrawString(_text, font, hb,
                        r, _stringFormat);

                    // Release the brush.
                    hb.Dispose();
                    hb = null;
                    break;

                default:
                    // This case draws from the origin instead of the rectangle; with the centred
                    // alignments the point becomes the centre of the text.
                    using (var sb = new SolidBrush(_fontColor))
                        _g.DrawString(_text, font, sb,
                            0, 0, _stringFormat);
                    break;

            }

        } // end DrawImageText

        private static byte[] ClearGif = new byte[] {
            0x47,
            0x49,
            0x46,
            0x38,
            0x39,
            0x61,
            0x01,
            0x00,
            0x01,
            0x00,
            0x80,
            0xFF,
            0x00,
            0xC0,
            0xC0,
            0xC0,
            0x00,
            0x00,
            0x00,
            0x21,
            0xF9,
            0x04,
            0x01,
            0x00,
            0x00,
            0x00,
            0x00,
            0x2C,
            0x00,
            0x00,
            0x00,
            0x00,
            0x01,
            0x00,
            0x01,
            0x00,
            0x00,
            0x02,
            0x02,
            0x44,
            0x01,
            0x00,
            0x3B
        };

        /// <summary>
        /// Returns a color palette depending on the number of colors.
        /// </summary>
        /// <param name="nColors">Number of colors</param>
        protected ColorPalette GetColorPalette(uint nColors)
        {
            // Select pixel format
            PixelFormat pixelFormat = PixelFormat.Format1bppIndexed;
            // One bit per pixel is enough for up to 2 colours, 4 bits for up to 16, and 8 bits for
            // anything larger.
            if (nColors > 2)
            {
                pixelFormat = PixelFormat.Format4bppIndexed;
            }
            if (nColors > 16)
            {
                pixelFormat = PixelFormat.Format8bppIndexed;
            }

            ColorPalette oColorPalette;

            // Temporary bitmap
            Bitmap tmpBitmap = new Bitmap(1, 1, pixelFormat);
            // The palette is taken from a throwaway 1x1 bitmap of the chosen indexed format, since
            // ColorPalette has no public constructor.
            oColorPalette = tmpBitmap.Palette; // Retrieve predefined (empty) palette

            // Destroy/Dispose temporary object
            tmpBitmap.Dispose();

            return oColorPalette;
        }

        private PointF[] GetRandomPoints(int numberOfPoints)
        {
            List<PointF> pointFList = new List<PointF>();
            Random r = new Random();

            // The loop bound is inclusive, so it returns numberOfPoints + 1 points.
            for (int i = 0; i <= numberOfPoints; i++)
            {
                PointF point = new PointF();
                // Get a random point within the bounding rectangle.
                point.X = r.Next(0, _imageWidth);
                point.Y = r.Next(0, _imageHeight);

                pointFList.Add(point);
            }

            return pointFList.ToArray();
        }

        private PointF[] GetWarpPoints()
        {
            List<PointF> pointFList = new List<PointF>();
            Random r = new Random();
            // Each corner moves inwards by at most a quarter of the dimension; for a width of 200
            // the left x falls between 0 and 49.75.
            float warpFactor = 4f; // Higher is less warping.

            // Top left control point for the parallelogram that will be warped
            // into. The PointF structure specifies a point in a two-dimensional
            // plane by using floating-point x and y coordinates.
            pointFList.Add(new System.Drawing.PointF(
                r.Next(_imageWidth) / warpFactor,
                r.Next(_imageHeight) / warpFactor));

            // Top right control point.
            pointFList.Add(new System.Drawing.PointF(
                _imageWidth - r.Next(_imageWidth) / warpFactor, 
                r.Next(_imageHeight) / warpFactor));

            // Bottom left control point.
            pointFList.Add(new System.Drawing.PointF(
                r.Next(_imageWidth) / warpFactor, 
                _imageHeight - r.Next(_imageHeight) / warpFactor));

            // Bottom right control point.
            pointFList.Add(new System.Drawing.PointF(
                _imageWidth - r.Next(_imageWidth) / warpFactor,
                _imageHeight - r.Next(_imageHeight) / warpFactor));

            // The order is top left, top right, bottom left, bottom right, matching the corner
            // order used for each control point above.
            return pointFList.ToArray();
        }

        private PointF[] GetWarpPoints(int imageWidth, int imageHeight, float warp)
        {
            List<PointF> pointFList = new List<PointF>();
            Random r = new Random();
            // A warp of zero makes every division infinite or NaN, so callers must pass a positive
            // value.
            float warpFactor = warp; // Higher is less warping.

            // Top left control point for the parallelogram that will be warped
            // into. The PointF structure specifies a point in a two-dimensional
            // plane by using floating-point x and y coordinates.
            pointFList.Add(new System.Drawing.PointF(
                r.Next(imageWidth) / warpFactor,
                r.Next(imageHeight) / warpFactor));

            // Top right control point.
            pointFList.Add(new System.Drawing.PointF(
                imageWidth - r.Next(imageWidth) / warpFactor,
                r.Next(imageHeight) / warpFactor));

            // Bottom left control point.
            pointFList.Add(new System.Drawing.PointF(
                r.Next(imageWidth) / warpFactor,
                imageHeight - r.Next(imageHeight) / warpFactor));

            // Bottom right control point.
            pointFList.Add(new System.Drawing.PointF(
                imageWidth - r.Next(imageWidth) / warpFactor,
                imageHeight - r.Next(imageHeight) / warpFactor));

            return pointFList.ToArray();
        }

        private void DrawRoundRect(System.Drawing.Pen pen, float X, float Y,
           float width, float height, float radius)
        {
            GraphicsPath roundedRect = new GraphicsPath();
            // Each straight edge stops where the next corner arc starts, so the path stays joined;
            // the radius must be at most half the width and height for the edges to keep their
            // direction.
            roundedRect.AddLine(X + radius, Y, X + width - (radius * 2), Y);
            roundedRect.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
            roundedRect.AddLine(X + width, Y + radius, X + width, Y + height - (radius * 2));
            roundedRect.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            roundedRect.AddLine(X + width - (radius * 2), Y + height, X + radius, Y + height);
            roundedRect.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            roundedRect.AddLine(X, Y + height - (radius * 2), X, Y + radius);
            roundedRect.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
            roundedRect.CloseFigure();

            _g.DrawPath(pen, roundedRect);
            roundedRect.Dispose();
        }

        private static decimal GetLineSlope(int x1, int x2, int y1, int y2)
        {

            // A vertical line, with equal x values, is reported with slope zero rather than
            // failing on division by zero.
            decimal slope = 0;

            if ((x2 - x1) == 0)
            {
                slope = 0;
            }
            else
            {
                // Equation for slope.
                // y2 - y1 / x2 - x1 OR
                // y1 - y2 / x1 - x2
                slope = ((decimal)y2 - y1) / ((decimal)x2 - x1);
            }

            return slope;

        }

        private static int GetNextXCoord(decimal slope, int x1, int y1, int y2)
        {

            // X_2 = (y_2 - y_1) / slope + x_1

            int x2 = 0;

            // A zero slope here also covers the vertical case from GetLineSlope, so x stays
            // unchanged.
            if (slope == 0)
            {
                x2 = x1;
            }
            else
            {
                // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                // value; for a slope of 2, y1 = 0, y2 = 5 and x1 = 1, 2.5 + 1 = 3.5 becomes 4.
                x2 = Convert.ToInt32((y2 - y1) / slope +
                    x1);
            }

            return x2;

        }

        private static int GetNextYCoord(decimal slope, int x1, int y1, int x2)
        {

            // Y_2 = slope (x_2 - x_1) + y_1

            int y2 = 0;

            // For a slope of 0.5, x1 = 2, y1 = 1 and x2 = 6: 0.5 × 4 + 1 = 3.
            y2 = Convert.ToInt32((slope * (x2 - x1)) +
                y1);

            return y2;

        }

        #endregion

    }
}
