namespace CheckListAnswer_InfoSystSveUnit
{
    /// <summary>
    /// This is a version of TChLiAnswer_InfoSysBase crippled to the extreme. All
    /// things but the neccessary to manage a new metaclass is put side. 
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit")]
    public class TChLiAnswer_InfoSysSve : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
    {
#region Nested Types

        [System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
        public class iv : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.iu
        {
            public iv()
            {
                this.FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
                // Chains to bpb, since this variant inherits all behaviour from the base.
                this.FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.iu.bpb;
            }

            static iv()
            {
                bpc = new TChLiAnswer_InfoSysSve.iv();
                // Runs the outer class's static constructor only after bpc is assigned, so any
                // static setup there already finds this descriptor.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307()
            {
                // Factory the framework uses to create this variant.
                return new TChLiAnswer_InfoSysSve();
            }
        }

#endregion Nested Types
    }
}
