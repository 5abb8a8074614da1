using System;
using Borland.Delphi;
using Borland.Vcl;

namespace MessageRecordStreamHackUnit
{
    [Borland.Delphi.TUnitName("MessageRecordStreamHackUnit")]
    public partial class TMessageRecordStreamHack : TRecordStreamHack
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class fq : TRecordStreamHack.fr
        {
            
            public fq()
            {
                FInstanceTypeHandle = typeof(TMessageRecordStreamHack).TypeHandle;
                // The base fr constructor has already run at this point, which forces fr's static
                // constructor, so bsg is assigned before it is read here.
                FClassParent = TRecordStreamHack.fr.bsg;
            }
            
            static fq()
            {
                // bsf is assigned before TMessageRecordStreamHack's class constructor is forced.
                bsf = new fq();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMessageRecordStreamHack).TypeHandle);
            }

            /// <summary>
            /// Passes FileName, KeepOpen and RsOpenState straight to the matching constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string FileName, bool KeepOpen, TRsOpenState RsOpenState)
            {
                return new TMessageRecordStreamHack(FileName, KeepOpen, RsOpenState);
            }
            
            public override object __n44d8890f883820620ec58307(TStream Stream, TRsOpenState RsOpenState)
            {
                return new TMessageRecordStreamHack(Stream, RsOpenState);
            }

            public override object __n44d8890f883820620ec58307()
            {
                return new TMessageRecordStreamHack();
            }
        }
    }
    
    [Borland.Delphi.TUnitName("MessageRecordStreamHackUnit")]
    public abstract partial class TRecordStreamHack : System.IDisposable
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class fr : __na21253d601aa31a4612b438b
        {
            public fr()
            {
                FInstanceTypeHandle = typeof(TRecordStreamHack).TypeHandle;
            }

            static fr()
            {
                bsg = new fr();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRecordStreamHack).TypeHandle);
            }

            /// <summary>
            /// Returns null because TRecordStreamHack is abstract. Only an override such as fq's
            /// produces an object, so a caller going through fr itself gets null.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string FileName, bool KeepOpen, TRsOpenState RsOpenState)
            {
                return null;
            }
            
            public virtual object __n44d8890f883820620ec58307(TStream Stream, TRsOpenState RsOpenState)
            {
                return null;
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                return null;
            }
        }
    }
    
    internal partial class TRecordData
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public partial class fs : __na21253d601aa31a4612b438b
        {
            public fs()
            {
                FInstanceTypeHandle = typeof(TRecordData).TypeHandle;
            }
            
            static fs()
            {
                bsh = new fs();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRecordData).TypeHandle);
            }

            /// <summary>
            /// Builds a TRecordData from an index key and a stream position, passing both through
            /// unchanged.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(string aIndexKey, int aStreamPos)
            {
                return new TRecordData(aIndexKey, aStreamPos);
            }
        }
    }
}
