using Borland.Delphi;

namespace DelfTypesUnit
{
    /// <summary>
    /// A command put aside while the engine is busy (TDelfInterface.Stack) and run once it is
    /// free.
    /// </summary>
    [TUnitName("DelfTypesUnit")]
    public abstract class TDelfStackObject
    {
        public abstract void ExecuteCommand();

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
