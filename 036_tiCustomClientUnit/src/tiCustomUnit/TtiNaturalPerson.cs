using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace tiCustomUnit
{
  /// <summary>
  /// Base of the natural-person client kinds of tiCustomClientUnit. Its descriptor av (held in it)
  /// is the parent the private-person descriptors link to.
  /// </summary>
  [TUnitName("tiCustomUnit")]
  public class TtiNaturalPerson
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class av : __na21253d601aa31a4612b438b
    {
      static av()
      {
        it = new TtiNaturalPerson.av();
        RuntimeHelpers.RunClassConstructor(typeof(TtiNaturalPerson).TypeHandle);
      }
      public av()
      {
        FInstanceTypeHandle = typeof(TtiNaturalPerson).TypeHandle;
      }
      public virtual object __n44d8890f883820620ec58307() => new TtiNaturalPerson();
      public static av it;
    }
  }
}
