/*
 * Connects the TAI_Friendship description-list model to its class object rq. rq records
 * TAI_Friendship's type handle and the parent class object bpa, and it reports the fixed form id
 * "AnalyseIndependent 4". It also creates new TAI_Friendship instances, either from a form item or
 * from an XML model element read with a file version.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using MvDescriptionListUnit;
using AuditFormMdUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReportTypesUnit;

namespace MvDescriptionListUnit
{
  [TUnitName("MvDescriptionListUnit")]
  public partial class TAI_Friendship : TMvDescriptionListModel
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class rq : mx
    {
      public rq()
      {
        FInstanceTypeHandle = typeof(TAI_Friendship).TypeHandle;
        FClassParent = bpa;
      }

      /// <summary>
      /// Stores a new rq in btq, then forces TAI_Friendship's static initializer to run, so that it
      /// has finished by the time this class object is used.
      /// </summary>
      static rq()
      {
        btq = new rq();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAI_Friendship).TypeHandle);
      }

      public override string HardCodedFormId()
      {
        return "AnalyseIndependent 4";
      }

      public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd) => new TAI_Friendship(ItemMd);

      /// <summary>
      /// When the caller omits l, it gets the default value of its type.
      /// </summary>
      public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(default(TMd.__n61fe8b8c67aa6043a72eb7fa))]TMd.__n61fe8b8c67aa6043a72eb7fa l) => new TAI_Friendship(ModelElement,FileVersion,l);
    }
  }
}
