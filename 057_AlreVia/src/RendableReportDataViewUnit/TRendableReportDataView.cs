/*
 * Hosts a report preview form inside a frame that acts as a view, with a nested options object
 * that carries the report, caption, export methods and two handlers. SetModel stores the model and
 * takes ownership of the options, freeing any earlier options. ViewOpen, which relies on both,
 * finds the preview generator for the model's storage unit, copies the options' export settings
 * into its preview info, starts the report and a page sequence, sets the title, embeds a
 * borderless preview form over the frame and hands any navigator to observers. ViewClose ends that
 * page sequence and disposes the report; Destroy clears the model and frees the preview forms.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using DataModelTypes;
using PelviZo;
using CYVEVIAViewUnit;
using PreviewGeneratorUnit;
using RendableReportDataModelManagerUnit;
using RendableReportDataModelUnit;
using ReportGeneratorManagerUnit;
using ReportPreviewFormUnit;
using ReportPreviewPanelUnit;
using ReportTypesUnit;
using ViewNavigatorUnit;

namespace RendableReportDataViewUnit
{
	#region TRendableReportDataView
	[TUnitName("RendableReportDataViewUnit")]
	public class TRendableReportDataView : TFrame, IMEPView, IMEPModelNotification
	{
		/// <summary>
		/// Signature of the handler that options use to supply a navigator for a storage unit; the
		/// handler may return null.
		/// </summary>
		public delegate ViewNavigatorUnit.TViewNavigator TGetNavigatorEvent(TRendableReportDataView.TOptions Sender, PelviZo.TMEPStorageUnit aStorageUnit);

		#region TOptions
		public class TOptions
		{
			public class TOptionsClass : __na21253d601aa31a4612b438b {};
			
			/// <summary>
			/// Report the view previews; ViewOpen reads it without a null check, and ViewClose ends
			/// and disposes it only when it is set.
			/// </summary>
			internal ReportTypesUnit.IRendableReportData FReport;
			internal string FCaption;
			/// <summary>
			/// Starts as the export methods of the first preview generator found by the
			/// constructor; ViewOpen copies it into the generator's preview info.
			/// </summary>
			internal string FExportMethods;
			internal TGetNavigatorEvent FOnGetNavigator;
			internal ReportPreviewPanelUnit.TPreviewExportEvent FOnPreviewExport;
			/// <summary>
			/// Returns the handler's navigator, or null when no handler is assigned, so callers
			/// must check for null.
			/// </summary>
			internal ViewNavigatorUnit.TViewNavigator DoGetNavigator(PelviZo.TMEPStorageUnit aStorageUnit)
			{
				ViewNavigatorUnit.TViewNavigator Result;
				if (FOnGetNavigator != null)
				  Result = FOnGetNavigator(this,aStorageUnit);
				else
				  Result = null;
				return Result;
			} // TOptions.DoGetNavigator
			
			/// <summary>
			/// Walks the renderers from index 0 to RendererCount - 1 and copies the export methods
			/// of the first TPreviewGenerator found, then stops. With RendererCount 3, stop is 2
			/// and indices 0, 1 and 2 are checked. With RendererCount 0, stop is -1 and the loop
			/// body never runs, so ExportMethods keeps its default.
			/// </summary>
			public TOptions(ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager) : base()
			{
				{
				int stop = ReportGeneratorManager.RendererCount - 1;
				int I = 0;
				if (stop >= 0)
				do
				{
				  if (ReportGeneratorManager[I].GetAsObject() is PreviewGeneratorUnit.TPreviewGenerator)
				    {
				      ReportPreviewPanelUnit.TPreviewInfo PreviewInfo = ((PreviewGeneratorUnit.TPreviewGenerator) (ReportGeneratorManager[I].GetAsObject())).PreviewInfo;
				      ExportMethods = PreviewInfo.ExportMethods;
				      break;
				    }
				} while (I++ != stop);
				}
			} // TOptions.Create
			
			/// <summary>
			/// The base version returns an empty string; being virtual, it can be overridden by
			/// descendants.
			/// </summary>
			public virtual string SettingsText()
			{
				string Result = "";
				return Result;
			} // TOptions.SettingsText
			
			/// <summary>
			/// The base versions of this and ShowSettings return false.
			/// </summary>
			public virtual bool SettingsExist()
			{
				bool Result = false;
				return Result;
			} // TOptions.SettingsExist
			
			public virtual bool ShowSettings()
			{
				bool Result = false;
				return Result;
			} // TOptions.ShowSettings
			
			[Browsable(false)]
			public string Caption
			{
				// Read by ViewOpen; a non-empty caption is used as the view title instead of the
				// report name.
				get
				{
					string Result = FCaption;
					return Result;
				} // TOptions.get_Caption
				set
				{
					FCaption = value;
				} // TOptions.set_Caption
			} // TOptions.Caption
			
			[Browsable(false)]
			public string ExportMethods
			{
				get
				{
					string Result = FExportMethods;
					return Result;
				} // TOptions.get_ExportMethods
				set
				{
					FExportMethods = value;
				} // TOptions.set_ExportMethods
			} // TOptions.ExportMethods
			
			[Browsable(false)]
			public ReportTypesUnit.IRendableReportData Report
			{
				get
				{
					ReportTypesUnit.IRendableReportData Result = FReport;
					return Result;
				} // TOptions.get_Report
				set
				{
					FReport = value;
				} // TOptions.set_Report
			} // TOptions.Report
			
			[MethodImpl(MethodImplOptions.Synchronized)]public TGetNavigatorEvent get_OnGetNavigator()
			{
				TGetNavigatorEvent Result = FOnGetNavigator;
				return Result;
			} // TOptions.get_OnGetNavigator
			
			[MethodImpl(MethodImplOptions.Synchronized)]public void set_OnGetNavigator(TGetNavigatorEvent Value)
			{
				FOnGetNavigator = Value;
			} // TOptions.set_OnGetNavigator
			
			[Browsable(false)]
			public event TGetNavigatorEvent OnGetNavigator
			{
				// Adding replaces any handler already stored instead of combining delegates, so
				// only one navigator handler is kept.
				[MethodImpl(MethodImplOptions.Synchronized)]add
				{
					set_OnGetNavigator(value);
				}
				// Clears the handler only when the one being removed is the stored one; removing
				// any other delegate does nothing.
				[MethodImpl(MethodImplOptions.Synchronized)]remove
				{
					if (FOnGetNavigator == value)
					  set_OnGetNavigator(null);
				}
			} // TOptions.OnGetNavigator
			
			[MethodImpl(MethodImplOptions.Synchronized)]public ReportPreviewPanelUnit.TPreviewExportEvent get_OnPreviewExport()
			{
				ReportPreviewPanelUnit.TPreviewExportEvent Result = FOnPreviewExport;
				return Result;
			} // TOptions.get_OnPreviewExport
			
			[MethodImpl(MethodImplOptions.Synchronized)]public void set_OnPreviewExport(ReportPreviewPanelUnit.TPreviewExportEvent Value)
			{
				FOnPreviewExport = Value;
			} // TOptions.set_OnPreviewExport
			
			[Browsable(false)]
			public event ReportPreviewPanelUnit.TPreviewExportEvent OnPreviewExport
			{
				// Works like OnGetNavigator: adding replaces the single stored handler, which
				// ViewOpen passes to the preview info.
				[MethodImpl(MethodImplOptions.Synchronized)]add
				{
					set_OnPreviewExport(value);
				}
				[MethodImpl(MethodImplOptions.Synchronized)]remove
				{
					if (FOnPreviewExport == value)
					  set_OnPreviewExport(null);
				}
			} // TOptions.OnPreviewExport
			
			public void Free()
			{
				TObjectHelper.Free(this);
			} // TOptions.Free
			
			[return:TAliasType(typeof(__na21253d601aa31a4612b438b))]public __na21253d601aa31a4612b438b ClassType()
			{
				__na21253d601aa31a4612b438b Result;
				Result = TObjectHelper.ClassType(this);
				return Result;
			} // TOptions.ClassType
			
			/// <summary>
			/// This and the following static class helpers cast Self and forward to TObjectHelper,
			/// returning its result unchanged.
			/// </summary>
			[TMethod(0x4)]
			public static string ClassName(TOptionsClass Self)
			{
				string Result;
				Result = TObjectHelper.ClassName((__na21253d601aa31a4612b438b)Self);
				return Result;
			} // TOptions.ClassName
			
			[TMethod(0x4)]
			public static bool ClassNameIs(TOptionsClass Self, [In] string Name)
			{
				bool Result;
				Result = TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b)Self,Name);
				return Result;
			} // TOptions.ClassNameIs
			
			[TMethod(0x4)]
			[return:TAliasType(typeof(__na21253d601aa31a4612b438b))]
			public static __na21253d601aa31a4612b438b ClassParent(TOptionsClass Self)
			{
				__na21253d601aa31a4612b438b Result;
				Result = TObjectHelper.ClassParent((__na21253d601aa31a4612b438b)Self);
				return Result;
			} // TOptions.ClassParent
			
			[TMethod(0x4)]
			public static Type ClassInfo(TOptionsClass Self)
			{
				Type Result;
				Result = TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b)Self);
				return Result;
			} // TOptions.ClassInfo
			
			[TMethod(0x4)]
			public static bool InheritsFrom(TOptionsClass Self, __na21253d601aa31a4612b438b AClass)
			{
				bool Result;
				Result = TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b)Self,AClass);
				return Result;
			} // TOptions.InheritsFrom
			
			[TMethod(0x4)]
			public static MemberInfo MethodAddress(TOptionsClass Self, [In] string AName)
			{
				MemberInfo Result;
				Result = TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b)Self,AName);
				return Result;
			} // TOptions.MethodAddress
			
			[TMethod(0x4)]
			public static string MethodName(TOptionsClass Self, MemberInfo ACode)
			{
				string Result;
				Result = TObjectHelper.MethodName((__na21253d601aa31a4612b438b)Self,ACode);
				return Result;
			} // TOptions.MethodName
			
			public object FieldAddress([In] string AName)
			{
				object Result;
				Result = TObjectHelper.FieldAddress(this,AName);
				return Result;
			} // TOptions.FieldAddress
			
			public void Dispatch(ref object Message)
			{
				TObjectHelper.Dispatch(this,ref Message);
			} // TOptions.Dispatch
			
			/// <summary>
			/// Runs the unit's class constructor before TOptions is first used.
			/// </summary>
			static TOptions()
			{
				RuntimeHelpers.RunClassConstructor(typeof(RendableReportDataViewUnit.Units.RendableReportDataViewUnit).TypeHandle);
			}
		}
		#endregion
		
		/// <summary>
		/// Assigned only through SetModel; ViewOpen reaches the storage unit through its
		/// ModelManager.
		/// </summary>
		internal RendableReportDataModelUnit.TRendableReportDataModel FModel;
		/// <summary>
		/// Owned by the view: SetModel frees the previous options before storing new ones.
		/// </summary>
		internal TOptions FOptions;
		/// <summary>
		/// Created in the constructor, so observers can be added before a model is set. It receives
		/// the title and navigator notifications that ViewOpen sends.
		/// </summary>
		internal IInterfaceList FViewObserverList;
		/// <summary>
		/// Set by InitReport and possibly changed by InitPageSequence in ViewOpen; passed to
		/// DoneReport in ViewClose.
		/// </summary>
		internal string FPageSequenceId;
		/// <summary>
		/// Preview form created by ViewOpen; WndProc and the Start and CollectKeyDown methods use
		/// it.
		/// </summary>
		internal ReportPreviewFormUnit.TPreviewForm FFrmPreview;
		internal void Disembed()
		{
			CYVEVIAViewUnit.TMEPView.Disembed(this);
		} // TRendableReportDataView.Disembed
		
		/// <summary>
		/// Each explicit IMEPView member forwards to the matching internal method.
		/// </summary>
		void IMEPView.Disembed()
		{
			this.Disembed();
		} // TRendableReportDataView.DataModelTypes_IMEPView_Disembed
		
		internal void Embed(TWinControl Container)
		{
			CYVEVIAViewUnit.TMEPView.Embed(this, Container);
		} // TRendableReportDataView.Embed
		
		void IMEPView.Embed(TWinControl Container)
		{
			this.Embed(Container);
		} // TRendableReportDataView.DataModelTypes_IMEPView_Embed
		
		public void FreeInterface(out /* Borland.Vcl.TWinControl */ object ObjectReference)
		{
			ObjectReference = this;
		} // TRendableReportDataView.FreeInterface
		
		internal object GetInstance()
		{
			object Result;
			Result = this;
			return Result;
		} // TRendableReportDataView.GetInstance
		
		object IMEPView.GetInstance()
		{
			object Result = this.GetInstance();
			return Result;
		} // TRendableReportDataView.DataModelTypes_IMEPView_GetInstance
		
		internal object GetModel()
		{
			object Result;
			Result = FModel;
			return Result;
		} // TRendableReportDataView.GetModel
		
		object IMEPView.GetModel()
		{
			object Result = this.GetModel();
			return Result;
		} // TRendableReportDataView.DataModelTypes_IMEPView_GetModel
		
		/// <summary>
		/// Frees the old options first, then lets TMEPView.SetModel see both the old and new model
		/// before the field changes. Destroy passes null, null to clear both. A non-null model must
		/// be a TRendableReportDataModel and options a TOptions, or the casts throw.
		/// </summary>
		internal void SetModel([In] /* System.Object */ object aModel, [In] /* System.Object */ object aOptions)
		{
			if (FOptions != null)
			  FOptions.Free();
			CYVEVIAViewUnit.TMEPView.SetModel(this, FModel, aModel);
			FModel = (RendableReportDataModelUnit.TRendableReportDataModel)aModel;
			FOptions = (TOptions)aOptions;
		} // TRendableReportDataView.SetModel
		
		void IMEPView.SetModel(object aModel, object aOptions)
		{
			this.SetModel(aModel, aOptions);
		} // TRendableReportDataView.DataModelTypes_IMEPView_SetModel
		
		/// <summary>
		/// Ends the page sequence opened in ViewOpen, then disposes the report through IDisposable.
		/// Nothing happens when the options hold no report.
		/// </summary>
		internal void ViewClose(DataModelTypes.TViewResult aViewResult)
		{
			if (FOptions.Report != null)
			{
			  FOptions.Report.DoneReport(FPageSequenceId);
			  if (FOptions.Report != null)
			    ((System.IDisposable) FOptions.Report).Dispose();
			}
		} // TRendableReportDataView.ViewClose
		
		void IMEPView.ViewClose(DataModelTypes.TViewResult aViewResult)
		{
			this.ViewClose(aViewResult);
		} // TRendableReportDataView.DataModelTypes_IMEPView_ViewClose
		
		/// <summary>
		/// Requires SetModel to have supplied a model and options holding a report. The steps run
		/// in order: configure preview info, start the report, set the title, show the form, then
		/// offer the navigator.
		/// </summary>
		internal void ViewOpen()
		{
			ReportPreviewFormUnit.TPreviewForm frmPreview;
			PelviZo.TMEPStorageUnit StorageUnit;
			ReportGeneratorManagerUnit.TReportGeneratorManager ReportGeneratorManager;
			ViewNavigatorUnit.TViewNavigator localViewNavigator;
			ReportTypesUnit.IRendableReportData Report;
			
			Report = FOptions.Report;
			// The storage unit comes from the model's manager, which must be a
			// TRendableReportDataModelManager for the cast to succeed.
			StorageUnit = ((RendableReportDataModelManagerUnit.TRendableReportDataModelManager)FModel.ModelManager).StorageUnit;
			ReportGeneratorManager = ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance(StorageUnit);
			ReportPreviewPanelUnit.TPreviewInfo PreviewInfo;
			// Asks the manager for its renderer of the preview generator type and uses that
			// generator's preview info.
			PreviewGeneratorUnit.TPreviewGenerator PreviewGenerator = (PreviewGeneratorUnit.TPreviewGenerator)ReportGeneratorManager.GetRenderer(typeof(PreviewGeneratorUnit.TPreviewGenerator)).GetAsObject();
			PreviewInfo = PreviewGenerator.PreviewInfo;
			// Replaces the generator's export settings with this view's options before the form is
			// built from them.
			PreviewInfo.ExportMethods = FOptions.ExportMethods;
			PreviewInfo.OnPreviewExportEvent = FOptions.FOnPreviewExport;
			// InitReport returns the sequence id, and InitPageSequence takes it by ref and may
			// change it; the final value is what DoneReport later receives.
			FPageSequenceId = Report.InitReport();
			Report.InitPageSequence(ref FPageSequenceId,"",false);
			// The caption wins when non-empty; an empty or null caption falls back to the report's
			// own name.
			if (!string.IsNullOrEmpty(FOptions.Caption))
			    CYVEVIAViewUnit.TMEPView.UpdateTitle(FViewObserverList, FOptions.Caption);
			  else
			    CYVEVIAViewUnit.TMEPView.UpdateTitle(FViewObserverList, Report.GetReportName());
			// The form is made borderless, aligned to the client area, sized to the frame and
			// parented to it, so it fills the view.
			frmPreview = new ReportPreviewFormUnit.TPreviewForm(this, Report, FPageSequenceId, PreviewInfo, ReportGeneratorManager);
			frmPreview.StatusPanel.Visible = false;
			frmPreview.BorderStyle = Borland.Vcl.TFormBorderStyle.bsNone;
			frmPreview.Position = Borland.Vcl.TPosition.poDefault;
			frmPreview.Align = Borland.Vcl.TAlign.alClient;
			frmPreview.Top = 0;
			frmPreview.Left = 0;
			// The percentage box is flattened only when themes are off, while the printer edit is
			// flattened in both cases.
			if (!(Borland.Vcl.Units.Themes.ThemeServices().ThemesEnabled))
			  frmPreview.PercentageComboBox.BevelKind = Borland.Vcl.TBevelKind.bkFlat;
			frmPreview.PrinterEdit.BevelKind = Borland.Vcl.TBevelKind.bkFlat;
			frmPreview.PrinterEdit.BorderStyle = Borland.Vcl.TBorderStyle.bsNone;
			frmPreview.Width = this.ClientWidth;
			frmPreview.Height = this.ClientHeight;
			frmPreview.Parent = this;
			frmPreview.Visible = true;
			FFrmPreview = frmPreview;
			// The navigator is requested after the form is shown and is sent to observers only
			// when the handler returns one.
			localViewNavigator = FOptions.DoGetNavigator(StorageUnit);
			if (localViewNavigator != null)
			      CYVEVIAViewUnit.TMEPView.NotifyObservers(FViewObserverList, DataModelTypes.TMEPViewCommand.vcGiveNavigator, localViewNavigator);
		} // TRendableReportDataView.ViewOpen
		
		void IMEPView.ViewOpen()
		{
			this.ViewOpen();
		} // TRendableReportDataView.DataModelTypes_IMEPView_ViewOpen
		
		/// <summary>
		/// Does nothing here, so nothing from the preview is written back to the model.
		/// </summary>
		internal void SaveDataToModel()
		{
		} // TRendableReportDataView.SaveDataToModel
		
		void IMEPView.SaveDataToModel()
		{
			this.SaveDataToModel();
		} // TRendableReportDataView.DataModelTypes_IMEPView_SaveDataToModel
		
		/// <summary>
		/// Model notifications are received but cause no action in this view.
		/// </summary>
		internal void ModelNotification(object Sender, int /* Borland.Delphi.Integer */ Command, object Value)
		{
		} // TRendableReportDataView.ModelNotification
		
		void IMEPModelNotification.ModelNotification(object Sender, int /* Borland.Delphi.Integer */ Command, object Value)
		{
			this.ModelNotification(Sender, Command, Value);
		} // TRendableReportDataView.DataModelTypes_IMEPModelNotification_ModelNotification
		
		/// <summary>
		/// Observers added here receive the title update and navigator sent by ViewOpen.
		/// </summary>
		internal void AddObserver(IMEPViewObserver Observer)
		{
			FViewObserverList.Add(Observer);
		} // TRendableReportDataView.AddObserver
		
		void IMEPView.AddObserver(IMEPViewObserver Observer)
		{
			this.AddObserver(Observer);
		} // TRendableReportDataView.DataModelTypes_IMEPView_AddObserver
		
		internal void RemoveObserver(IMEPViewObserver Observer)
		{
			FViewObserverList.Remove(Observer);
		} // TRendableReportDataView.RemoveObserver
		
		void IMEPView.RemoveObserver(IMEPViewObserver Observer)
		{
			this.RemoveObserver(Observer);
		} // TRendableReportDataView.DataModelTypes_IMEPView_RemoveObserver
		
		protected internal override void WndProc(ref TMessage Message)
		{
			switch (Message.Msg)
			{
			  // After base handling of this message, focus moves to the embedded preview form, but
			  // only when bit 8 of ComponentState is clear and ViewOpen has created the form.
			  case 0x7:
			    {
			      base.WndProc(ref Message);
			      if (((int)(this.ComponentState) & 8) == 0 && FFrmPreview != null)
			        FFrmPreview.SetFocus();
			      break;
			    }
			
			  default:
			    {
			      base.WndProc(ref Message);
			      break;
			    }
			}
		} // TRendableReportDataView.WndProc
		
		public TRendableReportDataView(Component AOwner) : base(AOwner)
		{
			FViewObserverList = new Borland.Vcl.TInterfaceList();
		} // TRendableReportDataView.Create
		
		/// <summary>
		/// Disposed_ makes repeated calls do nothing. SetModel(null, null) frees the options and
		/// detaches the model before the child forms are freed.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_) {
				SetModel(null, null);
				FViewObserverList = null;
				{
				int stop = this.ControlCount - 1;
				int I = stop;
				if (I >= 0)
				do
				{
				  if (this.get_Controls(I) is ReportPreviewFormUnit.TPreviewForm)
				    {
				      this.get_Controls(I).Free();
				    }
				} while (I-- != 0);
				}
				base.Destroy();
				Disposed_ = true;
			} // if
		} // TRendableReportDataView.Destroy
		
		/// <summary>
		/// This and the next two methods call the preview form's button and menu handlers with a
		/// null sender. They need ViewOpen to have set FFrmPreview.
		/// </summary>
		public void StartExport()
		{
			FFrmPreview.BtnExportClick(null);
		} // TRendableReportDataView.StartExport
		
		public void StartPrintOut()
		{
			FFrmPreview.BtnPrintClick(null);
		} // TRendableReportDataView.StartPrintOut
		
		public void StartPrintCurrentOut()
		{
			FFrmPreview.CurrentPageItemClick(null);
		} // TRendableReportDataView.StartPrintCurrentOut
		
		/// <summary>
		/// Passes the key by ref to the preview form's key handler, so any change the handler makes
		/// to Key reaches the caller.
		/// </summary>
		public void CollectKeyDown(object Sender, ref /* Borland.Vcl.Word */ System.UInt16 Key, Borland.Vcl.TShiftState Shift)
		{
			FFrmPreview.FormKeyDown(Sender, ref Key, Shift);
		} // TRendableReportDataView.CollectKeyDown
		
		/// <summary>
		/// Read-only; options can only be replaced through SetModel.
		/// </summary>
		[Browsable(false)]
		public TOptions Options
		{
			get
			{
				TOptions Result = FOptions;
				return Result;
			} // TRendableReportDataView.get_Options
		} // TRendableReportDataView.Options
		
		/// <summary>
		/// Runs the unit's class constructor before the view type is first used.
		/// </summary>
		static TRendableReportDataView()
		{
			RuntimeHelpers.RunClassConstructor(typeof(RendableReportDataViewUnit.Units.RendableReportDataViewUnit).TypeHandle);
		}
	}
	#endregion
	
}
