/*
 * Client-understanding frame implementing IAuditViewGui. InitGui must run before the frame is
 * used: it stores the storage unit and form data, then points ModelView at the storage's model
 * manager and at the form data's address. It then creates the top and risk sub-frames, whose Init
 * calls read ModelView and return the heights given to their host panels. The constructor fills
 * CaptionLabel, which the page model also reads when building report notes. GetHelpId asks the
 * country-specific settings for a help id and falls back to a fixed one.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;

namespace MvUnderstandingTheClientViewUnit
{
  [global::Borland.Delphi.TUnitName("MvUnderstandingTheClientViewUnit")]
  public class TMvUnderstandingTheClientFrame : Borland.Vcl.TFrame, AuditMvViewUnit.IAuditViewGui
  {
    public Borland.Vcl.TScrollBox BottomScrollBox;
    public Borland.Vcl.TPanel BottomPanel;
    public Borland.Vcl.TScrollBox ScrollBox1;
    public Borland.Vcl.TPanel ConclusionPanel;
    public Borland.Vcl.TShape Shape2;
    public Borland.Vcl.TLabel CaptionLabel;
    public MvModelViewControlsUnit.TMvMemo ConclusionMvMemo;
    public MvModelViewControlsUnit.TMvCheckBox Print_to_PM_Conclusion_MvCheckBox;
    public MvModelViewControlsUnit.TMvCheckBox AddToLetter_Conclusion_MvCheckBox;
    public Borland.Vcl.TPanel MainTopPanel;
    public MvViewUnit.TView ModelView;
    public MvModelViewControlsUnit.TMvCheckBox AddToMidified_Conclusion_MvCheckBox;
    public Borland.Vcl.TPanel RiskPanel;
    public Borland.Vcl.TPanel LabelPanel;
    public Borland.Vcl.TLabel Text_Label;
    /// <summary>
    /// FAppStorageUnit and FFormData are set by InitGui. GetHelpId casts the storage unit to
    /// TAuditStorageUnit and uses the form data, so it needs InitGui to have run.
    /// </summary>
    internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
    internal MvCompanyDescriptionUnit.TMvUnderstandingTheClientModel FFormData;
    internal TopPanelFrameUnit.TTopPanel_Frame TopPanel_Frame;
    internal RiskPanelFrameUnit.TRiskPanel_Frame RiskPanelFrame;

    public void InitGui(Borland.Vcl.TWinControl ParentGui, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, AuditFormMdUnit.TAuditFormMd AuditFormMd)
    {
      FAppStorageUnit = AppStorageUnit;
      // AuditFormMd must be a TMvUnderstandingTheClientModel, or the direct cast throws.
      FFormData = (MvCompanyDescriptionUnit.TMvUnderstandingTheClientModel)AuditFormMd;
      // The model manager and base address are set before the sub-frames' Init calls, which use
      // ModelView.
      ModelView.ModelManager = (FAppStorageUnit as AuditStorageUnit.TAuditStorageUnit).ModelManager;
      ModelView.BaseAddress = FFormData.GetAddress().GetAsString();
      TopPanel_Frame = new TopPanelFrameUnit.TTopPanel_Frame(MainTopPanel);
      // The risk sub-frame is owned by this frame but placed inside RiskPanel, taking the panel's
      // bounds before it is parented.
      RiskPanelFrame = new RiskPanelFrameUnit.TRiskPanel_Frame(this);
      ((Borland.Vcl.TControl)RiskPanelFrame).BoundsRect = ((Borland.Vcl.TControl)RiskPanel).BoundsRect;
      ((Borland.Vcl.TControl)RiskPanelFrame).Parent = RiskPanel;
      RiskPanelFrame.Visible = true;
      ((Borland.Vcl.TControl)MainTopPanel).Height = TopPanel_Frame.Init(FAppStorageUnit, ModelView.GetModel(""), true);
      TopPanel_Frame.Align = Borland.Vcl.TAlign.alClient;
      RiskPanel.Visible = true;
      ((Borland.Vcl.TControl)RiskPanel).Height = RiskPanelFrame.Init(FAppStorageUnit, this, ModelView);
      RiskPanelFrame.Align = Borland.Vcl.TAlign.alClient;
      SelectFirst();
      // ParentBackground is turned off so that the Color set next is painted instead of the
      // parent's background.
      BottomPanel.ParentBackground = false;
      BottomPanel.Color = ColorStyleUnit.TColorStyle.GetMainPanelColor(ColorStyleUnit.TColorStyle.MetaTColorStyle.Instance);
      CompDataUnit.TCompData.SetCbCaption(Print_to_PM_Conclusion_MvCheckBox, AddToLetter_Conclusion_MvCheckBox, AddToMidified_Conclusion_MvCheckBox);
      Text_Label.Caption = "Forståelse af Klienten og dens omgivelser er foretaget i hovedopgaven for denne klient ";
      // The third checkbox is shown only when the company data setting says so.
      AddToMidified_Conclusion_MvCheckBox.Visible = CompDataUnit.TCompData.GetShowThirdCBAddToModified();
    }

    public void DoneGui()
    {
    }

    public System.String GetHelpId()
    {
      System.String showHelpFileData;
      // The lookup uses the form data and this frame's runtime class name. When it returns false,
      // the fixed help id below is used.
      if (((AuditStorageUnit.TAuditStorageUnit)FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData, Borland.Delphi.TObjectHelper.ClassName(Borland.Delphi.TObjectHelper.ClassType(this)), 0, out showHelpFileData))
        return showHelpFileData;
      else
        return "EventsAndObservationsPlanning2_MONITOR";
    }
    public TMvUnderstandingTheClientFrame(System.ComponentModel.Component AOwner) : base(AOwner)
    {
      CompDataUnit.TCompData.SetConclusionMemoCaption(CaptionLabel);
    }

    static TMvUnderstandingTheClientFrame()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvUnderstandingTheClientViewUnit.Units.MvUnderstandingTheClientViewUnit).TypeHandle);
    }
  }
}
