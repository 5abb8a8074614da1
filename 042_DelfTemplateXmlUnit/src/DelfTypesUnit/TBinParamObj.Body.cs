namespace DelfTypesUnit
{
    /// <summary>One parameter of an engine answer: the node it is about (Meta: kind and path).</summary>
    public partial class TBinParamObj
    {
        public TMetaObj Meta;

        public void Dispose()
        {
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
    }
}
