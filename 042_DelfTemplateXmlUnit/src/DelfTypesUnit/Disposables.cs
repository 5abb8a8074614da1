namespace DelfTypesUnit
{
    // The classes of the unit that hold nothing to release: Dispose (IDisposable in their class
    // heads) and Free.
    public partial class TStrToBinMsgArgObj
    {
        public void Dispose() { }

        public void Free() { Borland.Delphi.TObjectHelper.Free(this); }
    }

    public partial class TMetaObj
    {
        public void Dispose() { }

        public void Free() { Borland.Delphi.TObjectHelper.Free(this); }
    }

}
