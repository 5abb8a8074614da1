namespace IImageBuilderUnit
{
    /// <summary>
    /// Builds a VCL image list from the program's vector images (one image per resource key, on the
    /// given background); the WPF start registers VectorImages for it.
    /// </summary>
    [Borland.Delphi.TUnitName("IImageBuilderUnit")]
    public interface IImageBuilder
    {
        void BuildImageList(string[] imageKeys, int width, int height, Borland.Vcl.TColor bkColor, Borland.Vcl.TImageList list);
    }
}
