/*
 * Connects the TAI_SelfInterest description-list model to its class object ru. ru holds
 * TAI_SelfInterest's type handle and the parent class object bpa, and it answers with the form id
 * "AnalyseIndependent 6". It builds TAI_SelfInterest instances either from a form item or from an
 * XML model element plus a file version.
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
  public partial class TAI_SelfInterest : TMvDescriptionListModel
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class ru : mx
    {
      public ru()
      {
        FInstanceTypeHandle = typeof(TAI_SelfInterest).TypeHandle;
        FClassParent = bpa;
      }

      /// <summary>
      /// Puts a new ru into btu, then forces TAI_SelfInterest's static initializer to run, so it
      /// has completed before the class object is used.
      /// </summary>
      static ru()
      {
        btu = new ru();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAI_SelfInterest).TypeHandle);
      }

      public override string HardCodedFormId()
      {
        return "AnalyseIndependent 6";
      }

      public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd) => new TAI_SelfInterest(ItemMd);

      /// <summary>
      /// If l is not passed, it is the default value of its type.
      /// </summary>
      public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(default(TMd.__n61fe8b8c67aa6043a72eb7fa))]TMd.__n61fe8b8c67aa6043a72eb7fa l) => new TAI_SelfInterest(ModelElement,FileVersion,l);
    }
  }
}
