/*
 * Gives the summary-judgement list model its class object ry. ry records the model's type handle
 * and takes TAI-independent parentage from the shared TAuditFormMd metaclass instance. It reports
 * "summary-judgement" as both its group string and its form id, and it constructs the model from a
 * form item or from an XML element.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using AuditAppRes;
using AuditFormMdUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvViewUnit;
using ReportTypesUnit;

namespace MvSummaryJudgeMentListUnit
{
  [TUnitName("MvSummaryJudgeMentListUnit")]
  public partial class TMvSummaryJudgementListModel : AuditFormMdUnit.TAuditFormMd
  {
    /// <summary>
    /// Unlike the description-list class objects, this one derives directly from
    /// TAuditFormMd.MetaClass and reads its parent from that class's Instance, not from a field.
    /// </summary>
    [ComVisible(false)]
    [CLSCompliant(false)]
    public class ry : AuditFormMdUnit.TAuditFormMd.MetaClass
    {
      public ry()
      {
        FInstanceTypeHandle = typeof(TMvSummaryJudgementListModel).TypeHandle;
        FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
      }

      /// <summary>
      /// Stores a new ry in bty, then runs the model's static initializer, so it has finished once
      /// this object is in use.
      /// </summary>
      static ry()
      {
        bty = new ry();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvSummaryJudgementListModel).TypeHandle);
      }

      /// <summary>
      /// Both GroupString and HardCodedFormId return the same text, so any change to one should be
      /// checked against the other.
      /// </summary>
      public override string GroupString()
      {
        return "summary-judgement";
      }

      public override string HardCodedFormId()
      {
        return "summary-judgement";
      }

      public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd) => new TMvSummaryJudgementListModel(ItemMd);

      /// <summary>
      /// An omitted l defaults to the default value of its type.
      /// </summary>
      public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue(default(TMd.__n61fe8b8c67aa6043a72eb7fa))]TMd.__n61fe8b8c67aa6043a72eb7fa l) => new TMvSummaryJudgementListModel(ModelElement,FileVersion,l);
    }
  }
}
