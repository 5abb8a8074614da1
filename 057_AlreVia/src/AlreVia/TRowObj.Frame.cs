namespace AlreVia
{
    public partial class TRowObj
    {
        /// <summary>The frame drawn around the row's cells (nil: none); the row's own copy.</summary>
        public CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame;
    }
}
