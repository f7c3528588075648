/*
 * Unit tests render TextImage settings to PNG and inspect the resulting Bitmap: image size against
 * the measured text, background pixels for each fill type, and the presence of the font colour.
 * MeasuredSize repeats the size calculation that TextImage is expected to use. FormMainTests
 * reuses it for the size of the preview.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xunit;

namespace TextImageGenerator.Tests
{
    public class TextImageTests
    {
        /// <summary>The size the text takes in the font, plus the pixel that TextImage adds.</summary>
        internal static Size MeasuredSize(string text, Font font)
        {
            // The 1×1 bitmap only supplies a Graphics to measure with.
            using (var g = Graphics.FromImage(new Bitmap(1, 1)))
            {
                SizeF s = g.MeasureString(text, font);
                // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                // neighbour: a width of 52.6 gives 53, plus one gives 54.
                return new Size(Convert.ToInt32(s.Width) + 1, Convert.ToInt32(s.Height) + 1);
            }
        }

        private static Bitmap Render(TextImage ti)
        {
            // PNG is lossless and keeps alpha, so the pixel checks see exactly what was drawn,
            // including transparency.
            ti.ImageType = OutputImageType.PNG;
            return new Bitmap(ti.Generate());
        }

        [Fact]
        public void ImageSizeFollowsTextAndFont()
        {
            var small = new Font("Arial", 10);
            var large = new Font("Arial", 30);

            Size hi = Render(new TextImage { Text = "Hi", Font = small }).Size;
            Size longer = Render(new TextImage { Text = "Hi there", Font = small }).Size;
            Size big = Render(new TextImage { Text = "Hi", Font = large }).Size;

            Assert.Equal(MeasuredSize("Hi", small), hi);
            // The longer text only has to be wider, not of an exact size.
            Assert.True(longer.Width > hi.Width);
            Assert.Equal(MeasuredSize("Hi", large), big);
            Assert.True(big.Height > hi.Height && big.Width > hi.Width);
        }

        [Theory]
        [InlineData(BackgroundFillType.Solid)]
        [InlineData(BackgroundFillType.Gradient)]
        [InlineData(BackgroundFillType.Hatch)]
        [InlineData(BackgroundFillType.Transparent)]
        public void BackgroundPaintsWithItsColours(BackgroundFillType fill)
        {
            // Spaces draw no glyph, so every pixel is background.
            var ti = new TextImage
            {
                Text = "        ",
                Font = new Font("Arial", 30),
                BackgroundFill = fill,
                BackgroundColor = Color.Red,
                BackgroundColor2 = Color.Blue,
                BackgroundFillLinearGradientMode = LinearGradientMode.Horizontal,
                BackgroundFillHatchStyle = HatchStyle.Cross
            };
            Bitmap b = Render(ti);
            // Both samples come from the middle row, one from each side edge.
            Color left = b.GetPixel(0, b.Height / 2);
            Color right = b.GetPixel(b.Width - 1, b.Height / 2);

            switch (fill)
            {
                case BackgroundFillType.Solid:
                    Assert.Equal(Color.Red.ToArgb(), left.ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), right.ToArgb());
                    break;
                case BackgroundFillType.Gradient:
                    // With a horizontal gradient the edges are near, not exactly at, the two
                    // colours, so the check allows a margin of 55.
                    Assert.True(left.R > 200 && left.B < 55, "left edge " + left);
                    Assert.True(right.B > 200 && right.R < 55, "right edge " + right);
                    break;
                case BackgroundFillType.Hatch:
                    int red = 0, blue = 0;
                    for (int x = 0; x < b.Width; x++)
                    {
                        for (int y = 0; y < b.Height; y++)
                        {
                            int argb = b.GetPixel(x, y).ToArgb();
                            if (argb == Color.Red.ToArgb()) red++;
                            else if (argb == Color.Blue.ToArgb()) blue++;
                        }
                    }
                    // Every pixel must be exactly one of the two colours, so the hatch is drawn
                    // without blended or anti-aliased pixels.
                    Assert.Equal(b.Width * b.Height, red + blue);
                    // The thin cross lines cover fewer pixels than the gaps between them, so the
                    // test expects Red for the lines and Blue for the gaps.
                    Assert.True(red > 0 && blue > red, "red " + red + ", blue " + blue);
                    break;
                case BackgroundFillType.Transparent:
                    // Alpha 0 can only be seen here because the image was saved as PNG.
                    Assert.Equal(0, left.A);
                    Assert.Equal(0, right.A);
                    break;
            }
        }

        [Fact]
        public void TextIsDrawnInTheFontColour()
        {
            Bitmap b = Render(new TextImage
            {
                Text = "H",
                Font = new Font("Arial", 30),
                FontColor = Color.Blue,
                BackgroundColor = Color.White
            });

            bool found = false;
            // Glyph edges are anti-aliased, but a 30-point "H" has solid strokes, so at least one
            // pixel should match blue exactly. The search stops at the first match.
            for (int x = 0; x < b.Width && !found; x++)
            {
                for (int y = 0; y < b.Height && !found; y++)
                {
                    found = b.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb();
                }
            }
            Assert.True(found);
        }
    }
}
