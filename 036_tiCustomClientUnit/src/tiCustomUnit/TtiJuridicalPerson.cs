using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace tiCustomUnit
{
  /// <summary>
  /// Base of the juridical client kinds of tiCustomClientUnit. Its descriptor an (held in ik) is
  /// the parent every juridical kind's descriptor links to.
  /// </summary>
  [TUnitName("tiCustomUnit")]
  public class TtiJuridicalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class an : __na21253d601aa31a4612b438b
    {
      static an()
      {
        ik = new TtiJuridicalPerson.an();
        RuntimeHelpers.RunClassConstructor(typeof(TtiJuridicalPerson).TypeHandle);
      }
      public an()
      {
        FInstanceTypeHandle = typeof(TtiJuridicalPerson).TypeHandle;
      }
      public virtual object __n44d8890f883820620ec58307() => new TtiJuridicalPerson();
      public static an ik;
    }
  }
}
