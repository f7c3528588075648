namespace TextImageGenerator
{
    /// <summary>
    /// The file formats that TextImage.Generate can write.
    /// </summary>
    public enum OutputImageType
    {
        BMP,
        JPG,
        PNG
    }

    /// <summary>
    /// How TextImage paints the image background.
    /// </summary>
    public enum BackgroundFillType
    {
        Solid,
        Gradient,
        Hatch,
        Transparent
    }

    /// <summary>
    /// How TextImage paints the text.
    /// </summary>
    public enum FontFillType
    {
        Solid,
        Gradient,
        Hatch
    }
}
