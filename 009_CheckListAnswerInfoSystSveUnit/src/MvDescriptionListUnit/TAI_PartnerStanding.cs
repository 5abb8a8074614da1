/*
 * Connects the TAI_PartnerStanding description-list model to its class object ro. ro records the
 * type handle of TAI_PartnerStanding and the parent class object bpa, and it reports the form id
 * "AnalyseIndependent 3". Its factory methods create TAI_PartnerStanding instances from a form
 * item or from an XML model element with its file version.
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
  public partial class TAI_PartnerStanding : TMvDescriptionListModel
  {
    [ComVisible(false)]
    [CLSCompliant(false)]
    public partial class ro : mx
    {
      public ro()
      {
        FInstanceTypeHandle = typeof(TAI_PartnerStanding).TypeHandle;
        FClassParent = bpa;
      }

      /// <summary>
      /// Stores a new ro in bto, then makes the runtime execute TAI_PartnerStanding's static
      /// initializer, so the outer class is ready once this object is in use.
      /// </summary>
      static ro()
      {
        bto = new ro();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAI_PartnerStanding).TypeHandle);
      }

      public override string HardCodedFormId()
      {
        return "AnalyseIndependent 3";
      }

      public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd) => new TAI_PartnerStanding(ItemMd);

      /// <summary>
      /// When the caller omits l, it takes the default value of its type.
      /// </summary>
      public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(default(TMd.__n61fe8b8c67aa6043a72eb7fa))]TMd.__n61fe8b8c67aa6043a72eb7fa l) => new TAI_PartnerStanding(ModelElement,FileVersion,l);
    }
  }
}
