using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using PelviZo;
using MvEndlessControlUnit;
using MvModelUnit;
using MvModelViewControlsUnit;
using MvViewUnit;
using RowAttributeUnit;
using SruRowAttributeUnit;

namespace SelectSruInTemplateFormUnit
{
	[TUnitName("SelectSruInTemplateFormUnit")]
	public class TSelectSruInTemplateForm : TForm 
	{
		#region Types and constants

		/// <summary>
		/// Member order must match the column order built in Init (filename, sru, parent,
		/// fullfilename), because each value is cast to int and used as the grid column index.
		/// </summary>
		private enum grid
		{
			SFilename,
			SSru,
			SParent,
			/// <summary>
			/// This column holds the full path used to open the file. Only its file-name part is
			/// copied into the SFilename column.
			/// </summary>
			SFullFilename
		}

		#endregion

        public TButton OkButton;
		public TButton CancelButton;
		public TMvEndless MvEndless;
		public TView View;
		public TModelManager ModelManager;
		public TStrMvEdit FilenameStrMvEdit;
		public TMvStrPicker SruMvStrPicker;
		public TMvCheckBox ParentMvCheckBox;
		/// <summary>
		/// This is set by ShowDlg after Init, so it is only valid once the dialog is shown. It is
		/// read only when the picker button opens a file.
		/// </summary>
		internal TMEPStorageUnit FStorageUnit;
		
		/// <summary>
		/// Opens the structured-info file for the current grid row and lets the user pick an entry.
		/// The entry's first formatted value becomes the row's Sru code.
		/// </summary>
		public void SruMvStrPickerBtnClick(object Sender, TStrMd Md)
		{
			StructuredInfoListviewFormUnit.TStructuredInfoForm.TOptions Options = null;
			StructuredInfoUnit.TStructuredInfo SIA = null;

			TGridMd GridMd;
			
			// MvEndless.Row is one above the model row index, so 0 means no data row is selected
			// and nothing happens. Row 3, for example, addresses model row 2.
			if( this.MvEndless.Row > 0 )
			{
				GridMd = (TGridMd)ModelManager.GetModelWithAddress("base/grid");
				// The model is opened before the try block. If GetModel throws, CloseModel is not
				// reached for it.
				SIA = StructuredInfoUnit.TStructuredInfoManager.GetInstance(FStorageUnit).GetModel(GridMd.GetCell((int)(grid.SFullFilename), this.MvEndless.Row - 1).ValueAsString(), null, true);
				try
				{
					Options = new StructuredInfoListviewFormUnit.TStructuredInfoForm.TOptions();
					string SruStr = GridMd.GetCell((int)(grid.SSru), this.MvEndless.Row - 1).ValueAsString();

					// When the row already has a code, the list starts at the entry whose column 0
					// matches that code. An empty code starts at the top.
					if( !string.IsNullOrEmpty(SruStr) )
					{
						Options.StartRow = SIA.FindColumnRowindex(SruStr, 0);
					}
					else
					{
						Options.StartRow = 0;
					}
					Options.InfoText = "Select Sru";

					StructuredInfoUnit.TStructuredInfoRow SelectedRow = StructuredInfoListviewFormUnit.TStructuredInfoForm.ShowDlg(SIA, Options);
					// A null result means the user cancelled, and the row keeps its old code and
					// parent flag.
					if( SelectedRow != null )
					{
						((TStrMd)GridMd.GetCell((int)(grid.SSru), this.MvEndless.Row - 1)).Value = SelectedRow.GetFormatedValue(0);
						((TBoolMd)GridMd.GetCell((int)(grid.SParent), this.MvEndless.Row - 1)).Value = false;
					}
				}
				finally
				{
					// Every file opened for the picker is closed here, whether or not a row was
					// chosen.
					StructuredInfoUnit.TStructuredInfoManager.GetInstance(FStorageUnit).CloseModel(SIA, false);
				}
			}
		}
		
		internal void Init(TStringList aSIAFiles, TSruDataList aSruDataList, bool aIsRow)
		{
			#region Locals
			
			TGridMd GridMd;
            int I;
			TMd Model;
			TSruData SruData;
			
			#endregion 

			// In row mode only the visible Parent column is removed. The model below still has all
			// four columns, so the grid enum indexes stay valid.
			if( aIsRow )
			{
				this.MvEndless.Columns.Delete((int)(grid.SParent));
			}
			Model = new TMd("base");
			GridMd = (TGridMd)Model.AddModel(new TGridMd("grid"), true);
			((TMd)GridMd).AddModel(new TColMd("filename", new TStrMd("", "")), true);
			((TMd)GridMd).AddModel(new TColMd("sru", new TStrMd("", "")), true);
			((TMd)GridMd).AddModel(new TColMd("parent", new TBoolMd("", false, true)), true);
			((TMd)GridMd).AddModel(new TColMd("fullfilename", new TStrMd("", "")), true);
			
			for (I = 0; I <= aSruDataList.Count - 1; I++)
			{
				GridMd.AddRow();
				SruData = aSruDataList[I];
				// aSIAFiles is read as name=value pairs keyed by the file id in decimal. For id 7
				// the value of the line "7=C:\data\file.sru" is the full path, and ExtractFileName
				// turns it into "file.sru".
				string sPath = aSIAFiles.get_Values(Borland.Vcl.Units.SysUtils.IntToStr(SruData.SIAFileNameId));
				((TStrMd)GridMd.GetCell((int)(grid.SFullFilename), I)).Value = sPath;
				((TStrMd)GridMd.GetCell((int)(grid.SFilename), I)).Value = Borland.Vcl.Units.SysUtils.ExtractFileName(sPath);
				// An Sru of -1 means the code is inherited from the parent, so the Parent box is
				// ticked and the code cell is left empty. In row mode the number is always shown,
				// even -1, because there is no Parent column.
				if( aIsRow || (SruData.Sru != -1) )
				{
					((TStrMd)GridMd.GetCell((int)(grid.SSru), I)).Value = Borland.Vcl.Units.SysUtils.IntToStr(SruData.Sru);
				}
				else
				{
                    ((TBoolMd)GridMd.GetCell((int)(grid.SParent), I)).Value = true;
				}
			}
			
            // The model is attached only after it is fully filled, so the view never binds to a
            // half-built grid.
            this.ModelManager.Model = Model;
		}

		/// <summary>
		/// Writes the grid back into aSruDataList by row index. The list must still have the count
		/// and order it had in Init.
		/// </summary>
		internal void GetData(TSruDataList aSruDataList, bool aIsRow)
		{
			#region Locals
			
			TGridMd GridMd;
			
			#endregion 
				
			GridMd = (TGridMd)this.ModelManager.GetModelWithAddress("base/grid");
            
			for (int I = 0, _compinto_I = (GridMd.RowCount() - 1); I <= _compinto_I; I++)
			{
                // In row mode every row takes the number in its code cell. Otherwise a ticked
                // Parent box stores -1 and ignores the code cell.
                if( aIsRow || (!((TBoolMd)GridMd.GetCell((int)(grid.SParent), I)).Value) )
                {
                    // StrToInt raises an exception for text that is not an integer, including an
                    // empty cell.
                    aSruDataList[I].Sru = Borland.Vcl.Units.SysUtils.StrToInt(GridMd.GetCell((int)(grid.SSru), I).ValueAsString());
                }
                else
                {
                    aSruDataList[I].Sru = -1;
                }
			}
		}
		
		/// <summary>
		/// Shows the dialog modally and returns true only for OK. The form is always freed, even
		/// when Init or GetData raises an exception.
		/// </summary>
		public static bool ShowDlg(
			TStringList aSIAFiles, TSruDataList aSruDataList, TMEPStorageUnit storageUnit, bool aIsRow)
		{
			#region Locals
			
			TSelectSruInTemplateForm DialogForm;
			
			#endregion 
				
			DialogForm = new TSelectSruInTemplateForm(null);
			try
			{
				DialogForm.Init(aSIAFiles, aSruDataList, aIsRow);
				// This is assigned before ShowModal, because the picker button needs it while the
				// dialog is open.
				DialogForm.FStorageUnit = storageUnit;
				
				bool Result = DialogForm.ShowModal() == Borland.Vcl.Units.Controls.mrOk;
				// This runs only for OK, so the caller's list is updated before the result is
				// returned.
				if( Result )
				{
					DialogForm.GetData(aSruDataList, aIsRow);
				}
				return Result;
			}
			finally
			{
				DialogForm.Free();
			}
		}
		/// <summary>
		/// Forces the unit's class constructor to run first, so the units it initializes are ready
		/// before this form is used.
		/// </summary>
		static TSelectSruInTemplateForm()
		{
			RuntimeHelpers.RunClassConstructor(typeof(SelectSruInTemplateFormUnit.Units.SelectSruInTemplateFormUnit).TypeHandle);
		}
		
		public TSelectSruInTemplateForm(Component AOwner) : base(AOwner)
		{
		}
		
		/// <summary>
		/// This is the CreateNew constructor. It builds the form without loading its stored form
		/// resource.
		/// </summary>
		[TIdentifier("CreateNew")]
		public TSelectSruInTemplateForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0)] TCustomForm.__n0be0df517a220723ab663310 aCreateNewMarker) : base(AOwner, Dummy, aCreateNewMarker)
		{
		}
	}
}

#if false // the Windows unit class stands in stubs/Borland (Units/Windows.cs), which is built.
namespace Borland.Vcl.Units
{
	sealed class Windows
	{
		/// <summary>
		/// Unit initialization: the listed units' class constructors run in this order, and Init is
		/// called after them.
		/// </summary>
		static Windows()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Types).TypeHandle);
		    Init();
		}
		internal static void Init()
		{
		}
	}
}
#endif

namespace ValidateSruSIAFileFormUnit.Units
{
	public sealed class ValidateSruSIAFileFormUnit
	{
		/// <summary>
		/// Runs the initialization of every unit this form depends on, in this order, and then
		/// Init.
		/// </summary>
		static ValidateSruSIAFileFormUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ValidateSruSIAFileFormUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
		    Init();
		}
		
		public static void Init()
		{
		}
		/// <summary>
		/// These fields exist only to name the types declared in the unit. Nothing reads them.
		/// </summary>
		private static class Types
		{
			private static TValidateSruSIAFileFormResults TValidateSruSIAFileFormResults;
			private static TValidateSruSIAFileForm TValidateSruSIAFileForm;
		}
	}
}

namespace SelectSruSIAFilesFormUnit.Units
{
	public sealed class SelectSruSIAFilesFormUnit
	{
		/// <summary>
		/// Runs the initialization of the units this form depends on, in this order, and then Init.
		/// </summary>
		static SelectSruSIAFilesFormUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(SelectSruSIAFilesFormUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Grids).TypeHandle);
		    Init();
		}
		
		public static void Init()
		{
		}
		private static class Types
		{
			private static TSelectSruSIAFilesForm TSelectSruSIAFilesForm;
		}
	}
}

namespace SelectSruInTemplateFormUnit.Units
{
	public sealed class SelectSruInTemplateFormUnit
	{
		/// <summary>
		/// Runs the initialization of every unit the Sru template dialog uses, including the model,
		/// view, storage and structured-info units, and then Init.
		/// </summary>
		static SelectSruInTemplateFormUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(SelectSruInTemplateFormUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Grids).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SruRowAttributeUnit.Units.SruRowAttributeUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvModelUnit.Units.MvModelUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvViewUnit.Units.MvViewUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(PelviZo.Units.PelviZo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DataModelTypes.Units.DataModelTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvEndlessControlUnit.Units.MvEndlessControlUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(MvModelViewControlsUnit.Units.MvModelViewControlsUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StructuredInfoUnit.Units.StructuredInfoUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StructuredInfoListviewFormUnit.Units.StructuredInfoListviewFormUnit).TypeHandle);
		    Init();
		}
		
		public static void Init()
		{
		}
		private static class Types
		{
			private static TSelectSruInTemplateForm TSelectSruInTemplateForm;
		}
	}
}

namespace SruSiaManagerUnit.Units
{
	public sealed class SruSiaManagerUnit
	{
		/// <summary>
		/// Runs the initialization of the manager's dependencies, including the XML and threading
		/// units, and then Init.
		/// </summary>
		static SruSiaManagerUnit()
		{
			RuntimeHelpers.RunClassConstructor(typeof(SruSiaManagerUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SortedObjectListUnit.Units.SortedObjectListUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(PelviZo.Units.PelviZo).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(StructuredInfoUnit.Units.StructuredInfoUnit).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlDoc).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.DateUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(CYVEVIADateUnit.Units.CYVEVIADateUnit).TypeHandle);
		    Init();
		}
		
		public static void Init()
		{
		}
		private static class Types
		{
			private static TSruSiaManager TSruSiaManager;
		}
	}
}

namespace SruRowAttributeUnit
{
	/// <summary>
	/// Reports through FeatureEnabled whether the Sru row attribute feature is turned on.
	/// </summary>
	[TUnitName("SruRowAttributeUnit")]
	[Guid("4317DAD1-C593-43A0-8736-2C0E5911BF01")]
	public interface ISruRowAttributeFeature
	{
		bool FeatureEnabled();
	}
}

namespace ValidateSruSIAFileFormUnit
{
	[TUnitName("ValidateSruSIAFileFormUnit")]
	public enum TValidateSruSIAFileFormResults : byte
	{
		vssffrKeepReference,
		vssffrNewPath,
		vssffrRemoveReference
	}
	
	[TUnitName("ValidateSruSIAFileFormUnit")]
	public partial class TValidateSruSIAFileForm : TForm 
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaClass : TForm.__n5b1e0a34e8ae09a62a0eb5a3 
		{
			/// <summary>
			/// A class reference for the form. It records the instance type and parent class so
			/// instances can be created from the reference.
			/// </summary>
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TValidateSruSIAFileForm).TypeHandle;
				this.FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
			}
			
			static MetaClass()
			{
				// The single instance is created before the form type's class constructor runs.
				Instance = new ValidateSruSIAFileFormUnit.TValidateSruSIAFileForm.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TValidateSruSIAFileForm).TypeHandle);
			}
			
			/// <summary>
			/// Factory used when the form is created through its class reference with an owner.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TValidateSruSIAFileForm(AOwner);
			}
			
			/// <summary>
			/// Factory for the CreateNew path, which passes its arguments through unchanged.
			/// </summary>
			public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0)] TCustomForm.__n0be0df517a220723ab663310 aCreateNewMarker)
			{
				return new TValidateSruSIAFileForm(AOwner, Dummy, aCreateNewMarker);
			}
		}
	}
}

namespace SelectSruSIAFilesFormUnit
{
	[TUnitName("SelectSruSIAFilesFormUnit")]
	public partial class TSelectSruSIAFilesForm : TForm 
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaClass : TForm.__n5b1e0a34e8ae09a62a0eb5a3 
		{
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TSelectSruSIAFilesForm).TypeHandle;
				this.FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
			}
			
			static MetaClass()
			{
				Instance = new SelectSruSIAFilesFormUnit.TSelectSruSIAFilesForm.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TSelectSruSIAFilesForm).TypeHandle);
			}
			
			public override object __n44d8890f883820620ec58307(Component AOwner)
			{
				return new TSelectSruSIAFilesForm(AOwner);
			}
			
			public override object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((TCustomForm.__n0be0df517a220723ab663310)0)] TCustomForm.__n0be0df517a220723ab663310 aCreateNewMarker)
			{
				return new TSelectSruSIAFilesForm(AOwner, Dummy, aCreateNewMarker);
			}
		}
	}
}

namespace SruRowAttributeUnit
{
	[TUnitName("SruRowAttributeUnit")]
	public partial class TSruRowAttribute : TCustomRowAttribute, IDisposable

	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaClass : TCustomRowAttribute.__n16ce8390f21994e36c8d608e 
		{
			/// <summary>
			/// Class reference for the row attribute. Instances are created from a
			/// TRowAttributeKind.
			/// </summary>
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TSruRowAttribute).TypeHandle;
				this.FClassParent = TCustomRowAttribute.__n16ce8390f21994e36c8d608e.__nb235c1e93c71e7796b98d39c;
			}
			
			static MetaClass()
			{
				Instance = new SruRowAttributeUnit.TSruRowAttribute.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TSruRowAttribute).TypeHandle);
			}
			
			public virtual object __n44d8890f883820620ec58307(AccountRowManagerTypes.TRowAttributeKind aKind)
			{
				return new TSruRowAttribute(aKind);
			}
		}
	}

	[TUnitName("SruRowAttributeUnit")]
	public partial class TSruDataList : IDisposable

	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaClass : Borland.Delphi.__na21253d601aa31a4612b438b 
		{
			/// <summary>
			/// Class reference for TSruDataList, with a parameterless factory.
			/// </summary>
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TSruDataList).TypeHandle;
			}
			
			static MetaClass()
			{
				Instance = new SruRowAttributeUnit.TSruDataList.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TSruDataList).TypeHandle);
			}
			
			public virtual object __n44d8890f883820620ec58307()
			{
				return new TSruDataList();
			}
		}
	}

	[TUnitName("SruRowAttributeUnit")]
	public partial class TSruData
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaClass : Borland.Delphi.__na21253d601aa31a4612b438b 
		{
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TSruData).TypeHandle;
			}
			
			static MetaClass()
			{
				Instance = new SruRowAttributeUnit.TSruData.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TSruData).TypeHandle);
			}
			
			/// <summary>
			/// Creates the data for one file from its file id. This is the id Init looks up in the
			/// file list.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(int aSIAFileNameId)
			{
				return new TSruData(aSIAFileNameId);
			}
			
			/// <summary>
			/// Creates a copy from an existing TSruData.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(TSruData aSource)
			{
				return new TSruData(aSource);
			}
			
			public virtual object __n44d8890f883820620ec58307()
			{
				return new TSruData();
			}
		}
	}

	[TUnitName("SruRowAttributeUnit")]
	public partial class TSruRowAttributeMetaData : TCustomRowAttributeMetaData, IDisposable

	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaClass : TCustomRowAttributeMetaData.__na56a28e868ee2f168bbf058f 
		{
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TSruRowAttributeMetaData).TypeHandle;
				this.FClassParent = TCustomRowAttributeMetaData.__na56a28e868ee2f168bbf058f.__nb235c1e93c71e7796b98d39c;
			}
			
			static MetaClass()
			{
				Instance = new SruRowAttributeUnit.TSruRowAttributeMetaData.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TSruRowAttributeMetaData).TypeHandle);
			}
			
			public virtual object __n44d8890f883820620ec58307()
			{
				return new TSruRowAttributeMetaData();
			}
		}
	}
}

namespace SruSiaManagerUnit
{
	[TUnitName("SruSiaManagerUnit")]
	public partial class TSruSiaManager : IDisposable
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaClass : Borland.Delphi.__na21253d601aa31a4612b438b 
		{
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TSruSiaManager).TypeHandle;
			}
			
			static MetaClass()
			{
				Instance = new SruSiaManagerUnit.TSruSiaManager.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TSruSiaManager).TypeHandle);
			}
			
			/// <summary>
			/// Creates a manager for one storage unit and one structured-info file name.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(PelviZo.TMEPStorageUnit aStorageUnit, string aSIAFileName)
			{
				return new TSruSiaManager(aStorageUnit, aSIAFileName);
			}
		}

		internal partial class TModelData
		{
			[ComVisible(false), CLSCompliant(false)]
			public partial class MetaClass : Borland.Delphi.__na21253d601aa31a4612b438b 
			{
				public MetaClass()
				{
					this.FInstanceTypeHandle = typeof(SruSiaManagerUnit.TSruSiaManager.TModelData).TypeHandle;
				}
				
				static MetaClass()
				{
					Instance = new SruSiaManagerUnit.TSruSiaManager.TModelData.MetaClass();
					RuntimeHelpers.RunClassConstructor(typeof(SruSiaManagerUnit.TSruSiaManager.TModelData).TypeHandle);
				}
				
				public virtual object __n44d8890f883820620ec58307()
				{
					return new SruSiaManagerUnit.TSruSiaManager.TModelData();
				}
			}
		}
	}

	internal partial class TLoader : TThread 
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaClass : TThread.__n91075248e8f09c5a3bfe1d5a 
		{
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TLoader).TypeHandle;
				this.FClassParent = TThread.__n91075248e8f09c5a3bfe1d5a.__nb235c1e93c71e7796b98d39c;
			}
			
			static MetaClass()
			{
				Instance = new SruSiaManagerUnit.TLoader.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(TLoader).TypeHandle);
			}
			
			/// <summary>
			/// Creates the loader thread for a file. aFinishedEvent is the notification passed in
			/// for when loading ends.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(string aSIAFilename, TNotifyEvent aFinishedEvent, PelviZo.TMEPStorageUnit aStorageUnit)
			{
				return new TLoader(aSIAFilename, aFinishedEvent, aStorageUnit);
			}
		}
	}
}

namespace SruRowAttributeUnit
{
	internal partial class TSruRowAttributeConstructor : RowAttributeFactoryUnit.IRowAttributeConstructor, IDisposable

	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaClass : Borland.Delphi.__na21253d601aa31a4612b438b 
		{
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(SruRowAttributeUnit.TSruRowAttributeConstructor).TypeHandle;
			}
			
			static MetaClass()
			{
				Instance = new SruRowAttributeUnit.TSruRowAttributeConstructor.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(SruRowAttributeUnit.TSruRowAttributeConstructor).TypeHandle);
			}
			
			public virtual object __n44d8890f883820620ec58307()
			{
				return new SruRowAttributeUnit.TSruRowAttributeConstructor();
			}
		}
	}

	internal partial class TGetSruCodes
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class MetaClass : Borland.Delphi.__na21253d601aa31a4612b438b 
		{
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(SruRowAttributeUnit.TGetSruCodes).TypeHandle;
			}
			
			static MetaClass()
			{
				Instance = new SruRowAttributeUnit.TGetSruCodes.MetaClass();
				RuntimeHelpers.RunClassConstructor(typeof(SruRowAttributeUnit.TGetSruCodes).TypeHandle);
			}
			
			/// <summary>
			/// Creates a TGetSruCodes for one file id. It receives the aResult list it is
			/// constructed with.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307(List<int> aResult, int aSIAFileNameId)
			{
				return new SruRowAttributeUnit.TGetSruCodes(aResult, aSIAFileNameId);
			}
		}
	}
}
