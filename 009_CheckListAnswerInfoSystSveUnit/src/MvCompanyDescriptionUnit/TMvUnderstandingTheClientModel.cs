/*
 * Page model for the client-understanding form. PageFactory adds a memo text model and three
 * boolean include flags under fixed keys. AddOwnReportData writes these to a report page as a note
 * headed by the frame's caption, followed by risk data. The keys added in PageFactory must match
 * the keys passed to AddNoteCb3, or the note cannot find its memo and flags.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace MvCompanyDescriptionUnit
{
  [global::Borland.Delphi.TUnitName("MvCompanyDescriptionUnit")]
  public partial class TMvUnderstandingTheClientModel : TMvCompanyDescriptionModel
  {
    public override void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd, [System.Runtime.InteropServices.InAttribute()]System.String FormCaption)
    {
      // Base models are added first, and the four models below follow them.
      base.PageFactory(ItemMd, FormCaption);
      AddModel((MvModelUnit.TMd)new MvModelUnit.TStrMd("descriptiontext-memo", ""), true);
      AddModel((MvModelUnit.TMd)new MvModelUnit.TBoolMd("add-to-pm-description", false, true), true);
      AddModel((MvModelUnit.TMd)new MvModelUnit.TBoolMd("add-to-letter-description", false, true), true);
      AddModel((MvModelUnit.TMd)new MvModelUnit.TBoolMd("add-to-modified-description", false, true), true);
    }

    public override void AddOwnReportData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TItemMd TreeMd, ReTypes.TOwnReportOptions ReportOptions, PrintOwnReportUnit.TOwnReportPage ReportPage)
    {
      {
        // A frame with no owner is created only to read its caption label, which the frame's
        // constructor fills. The finally block frees it even if adding the note throws.
        MvUnderstandingTheClientViewUnit.TMvUnderstandingTheClientFrame MvUnderstandingTheClientFrame = new MvUnderstandingTheClientViewUnit.TMvUnderstandingTheClientFrame(null);
        try
        {
          if (MvUnderstandingTheClientFrame != null)
          {
            System.String formCaption = MvUnderstandingTheClientFrame.CaptionLabel.@Caption;
            // The string array names the three flag models, in the same order as they are added in
            // PageFactory.
            ReportPage.AddNoteCb3(formCaption, this, "descriptiontext-memo", new System.String[]{"add-to-pm-description", "add-to-letter-description", "add-to-modified-description"}, ReTypes.TReportIncludeNCOption.ncNotes, ReportOptions.Options);
          }
        }
        finally
        {
          Borland.Delphi.TObjectHelper.Free(MvUnderstandingTheClientFrame);
        }
      }
      // Risk data is added after the note and outside the try block, so it runs only when the note
      // step did not throw.
      RiskFrameUnit.TRisk_Frame.AddOwnReportData(this, ReportOptions, ReportPage);
    }

    static TMvUnderstandingTheClientModel()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvCompanyDescriptionUnit.Units.MvCompanyDescriptionUnit).TypeHandle);
    }
    public TMvUnderstandingTheClientModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd)
    {
    }
    [global::Borland.Delphi.TIdentifier("CreateXml")]
    public TMvUnderstandingTheClientModel(Borland.Vcl.IXMLNode ModelElement, System.String FileVersion, MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa Option = default(MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)) : base(ModelElement, FileVersion, Option)
    {
    }
  }
}
