/*
 * Provides a nested class-reference object for TFieldNotesModelManagerComponent that records the
 * component's type handle and parent class, and creates the component with or without an owner
 * Component.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace FieldNotesModelManagerComponentUnit
{
  [TUnitName("FieldNotesModelManagerComponentUnit")]
  public partial class TFieldNotesModelManagerComponent : CYVEVIAModelManagerComponentUnit.TMEPModelManagerComponent
  {
    [CLSCompliant(false)]
    [ComVisible(false)]
    public class o : CYVEVIAModelManagerComponentUnit.TMEPModelManagerComponent.__n59444464c7990d2ef4545e18
    {
      public o()
      {
        FInstanceTypeHandle = typeof (TFieldNotesModelManagerComponent).TypeHandle;
        FClassParent = __nb235c1e93c71e7796b98d39c;
      }
      /// <summary>
      /// Runs once before o is first used; it also forces the outer component's static constructor,
      /// so that type is initialized before these factories build instances.
      /// </summary>
      static o()
      {
        aw = new o();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (TFieldNotesModelManagerComponent).TypeHandle);
      }
      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        object result = new TFieldNotesModelManagerComponent(AOwner);
        return result;
      }
      /// <summary>
      /// The overload without an owner calls the component's parameterless constructor.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307()
      {
        object result = new TFieldNotesModelManagerComponent();
        return result;
      }
    }
  }
}
