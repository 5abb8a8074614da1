/*
 * Defines a nested type that stores the runtime type handle of TChLiAnswer_InfoSysSve plus a
 * parent value, keeps one instance of itself in bpx, and creates new TChLiAnswer_InfoSysSve
 * objects on request.
 */
namespace CheckListAnswer_InfoSystSveUnit
{
  using System;
  using System.ComponentModel.Design;
  using CheckListAnswer_InfoSystBaseUnit;
  
  /// <summary>
  /// Class TChLiAnswer_InfoSysSve
  /// </summary>
  [Borland.Delphi.TUnitNameAttribute(@"CheckListAnswer_InfoSystSveUnit")]
  public partial class TChLiAnswer_InfoSysSve : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
  {
    #region TChLiAnswer_InfoSysSve.iv
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class iv : TChLiAnswer_InfoSysSve.iu
    {
      public iv() : 
          base()
      {
            // Stores the handle of the outer class, not of iv itself.
            FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
            FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.iu.bpw;
      }

      static iv()
      {
            // Fills bpx first, then forces the outer class's static constructor to run.
            bpx = new TChLiAnswer_InfoSysSve.iv();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
      }

      public virtual object __n44d8890f883820620ec58307()
            {
                // Returns a new object on each call.
                return new TChLiAnswer_InfoSysSve();
            }

    }
    
    #endregion
  }
}
