/*
 * Gives TFormMemo and TFormMemoList each one shared class object: a nested Meta that records the
 * outer type's handle and can build instances through a virtual factory method. Code that holds a
 * Meta can therefore create the object without naming the concrete type. Each static constructor
 * stores the singleton Instance before it forces the outer class's own static initialisation.
 */
using System; using System.Runtime.CompilerServices; using System.Runtime.InteropServices; using Borland.Delphi;

namespace AccountClaimConnectionUnit
{
    [TUnitNameAttribute("AccountClaimConnectionUnit")]
    public partial class TFormMemo : System.Object
    {
        [CLSCompliantAttribute(false)][ComVisibleAttribute(false)]
        public partial class Meta : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public Meta() : base() { FInstanceTypeHandle = typeof(TFormMemo).TypeHandle; }
            static Meta()
            {
                // Instance is assigned before the outer class constructor runs, so static setup in
                // TFormMemo that reads Meta.Instance finds it already set.
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TFormMemo).TypeHandle);
            }
            
            /// <summary>
            /// Passes both strings unchanged to the TFormMemo constructor and returns the new form
            /// typed as object.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307([In] string FormCaption, [In] string Memo) { return new TFormMemo(FormCaption, Memo); }
            
        }
        
    }
    
}
namespace AccountClaimConnectionUnit
{
    [TUnitNameAttribute("AccountClaimConnectionUnit")]
    public partial class TFormMemoList : IFormMemoList, System.IDisposable
    {
        [ComVisibleAttribute(false)][CLSCompliantAttribute(false)]
        public partial class Meta : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public Meta() : base() { FInstanceTypeHandle = typeof(TFormMemoList).TypeHandle; }
            static Meta()
            {
                Instance = new Meta();
                RuntimeHelpers.RunClassConstructor(typeof(TFormMemoList).TypeHandle);
            }
            
            public virtual object __n44d8890f883820620ec58307() { return new TFormMemoList(); }
            
        }
        
    }
    
}
