using System;
using Borland.Delphi;

namespace CyveviaFrameUnit
{
    /// <summary>The frame lines a print object may have drawn around it; the object owns and frees it.</summary>
    [TUnitName("CyveviaFrameUnit")]
    public class TCyveviaFrame : IDisposable
    {
        public void Free()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
        }
    }
}
