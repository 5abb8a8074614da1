namespace C1.WPF.C1Chart.Extended
{
    /// <summary>
    /// Indicates the format of the image file
    /// </summary>
    public enum ImageFormat
    {
        /// <summary>
        /// Bmp format
        /// </summary>
        Bmp,
        /// <summary>
        /// Gif format
        /// </summary>
        Gif,
        /// <summary>
        /// Jpeg format
        /// </summary>
        Jpeg,
        /// <summary>
        /// Png format
        /// </summary>
        Png,
        /// <summary>
        /// Tiff Format
        /// </summary>
        Tiff,
        /// <summary>
        /// Wmp format
        /// </summary>
        Wmp,
    }
}
