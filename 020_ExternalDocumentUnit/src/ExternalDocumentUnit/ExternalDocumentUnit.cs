/*
 * Tracks external documents while they are extracted, saved or deleted, and describes them for
 * sorting. TExternalDocumentLoaderData holds one document's identifiers, file name, description,
 * group and current state. Moving it into any of the three success states sets an AutoResetEvent,
 * so a thread waiting on that event is released once per success. TExternalDocumentMetadata pairs
 * a file's unique id with its document id and orders instances by the file id alone. Both classes
 * forward Delphi-style object members to TObjectHelper.
 */
using System;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Design;
using Borland.Delphi;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;
namespace ExternalDocumentUnit
{
	/// <summary>
	/// Three groups of states: extraction, saving and deleting. Each group has queued, in-progress
	/// and success states, plus failure states for local or server storage where listed.
	/// </summary>
	public enum TExternalDocumentLoaderDataState
	{
		eStateNew,
		eStateQueuedToExtract,
		eStateExtracting,
		eStateExtractingSuccess,
		eStateExtractingFailed,
		eStateQueuedToSave,
		eStateSaving,
		eStateSavingSuccess,
		eStateSavingLocalStorageIO,
		eStateSavingServerStorageIO,
		eStateQueuedToDelete,
		eStateDeleting,
		eStateDeletingSuccess,
		eStateDeletingLocalStorageIO,
		eStateDeletingServerStorageIO			
	}
	
	[Borland.Delphi.TUnitName("ExternalDocumentUnit")]
	public partial class TExternalDocumentLoaderData
	{
		/// <summary>
		/// Current state; change it through SetState or State so the success event is signalled.
		/// </summary>
		internal TExternalDocumentLoaderDataState FState;
		internal StorageTypes.TProcessType FProcessType;
		internal int FAssignmentId;
		internal Guid FDocumentId;
		internal Guid FFileUniqueId;
		internal string FFileName;
		internal TDateTime FFileAge;
		internal TDateTime FSaveCurrentFileAge;
		internal string FDescription;
		internal string FGroupName;
		/// <summary>
		/// Created unsignalled. SetState sets it on success, and an AutoResetEvent releases one
		/// waiter and then resets itself.
		/// </summary>
		internal AutoResetEvent FStateEvent;
		
		/// <summary>
		/// The file age fields are not set here, so they keep their default until assigned
		/// elsewhere.
		/// </summary>
		public TExternalDocumentLoaderData(StorageTypes.TProcessType aProcessType, int aAssignmentId, string aFileName, [In] Guid aDocumentId, [In] Guid aFileUniqueId, string aDescription, string aGroupName)
		{
			this.FProcessType = aProcessType;
			this.FAssignmentId = aAssignmentId;
			this.FFileName = aFileName;
			FDocumentId = aDocumentId;
			FFileUniqueId = aFileUniqueId;
			FStateEvent = new AutoResetEvent(false);
			FDescription = aDescription;
			FGroupName = aGroupName;
		}
		
		#region Properties
		[Browsable(false)]
		public StorageTypes.TProcessType ProcessType
		{
			get
			{
				StorageTypes.TProcessType Result = default(StorageTypes.TProcessType);
				Result = FProcessType;
				return Result;
			}
			set
			{
				FProcessType = value;
			}
		}
		
		[Browsable(false)]
		public int AssignmentId
		{
			get
			{
				int Result = 0;
				Result = FAssignmentId;
				return Result;
			}
			set
			{
				FAssignmentId = value;
			}
		}
		
		[Browsable(false)]
		public Guid DocumentId
		{
			get
			{
				Guid Result = new Guid();
				Result = FDocumentId;
				return Result;
			}
		}
		
		[Browsable(false)]
		public Guid FileUniqueId
		{
			get
			{
				Guid Result = new Guid();
				Result = FFileUniqueId;
				return Result;
			}
		}
		
		[Browsable(false)]
		public string Filename
		{
			get
			{
				string Result = null;
				Result = FFileName;
				return Result;
			}
		}
		
		[Browsable(false)]
		public TDateTime FileAge
		{
			get
			{
				TDateTime Result = default(TDateTime);
				Result = FFileAge;
				return Result;
			}
		}
		
		[Browsable(false)]
		public string Description
		{
			get
			{
				string Result = null;
				Result = FDescription;
				return Result;
			}
		}
		
		[Browsable(false)]
		public string GroupName
		{
			get
			{
				string Result = null;
				Result = FGroupName;
				return Result;
			}
		}
		
		public void SetState([In] TExternalDocumentLoaderDataState Value)
		{
			// Assigning the current state again does nothing, so a repeated success assignment
			// does not set the event a second time.
			if (FState != Value)
			{
				FState = Value;
				switch(this.FState)
				{
					// Only success states signal. Failure states and intermediate states never set
					// the event, so a waiter is not released by them.
					case TExternalDocumentLoaderDataState.eStateExtractingSuccess:
					case TExternalDocumentLoaderDataState.eStateSavingSuccess:
					case TExternalDocumentLoaderDataState.eStateDeletingSuccess:
						
						FStateEvent.Set();
						break;
				}
			}
		}
		
		[Browsable(false)]
		public TExternalDocumentLoaderDataState State
		{
			get
			{
				TExternalDocumentLoaderDataState Result = default(TExternalDocumentLoaderDataState);
				Result = FState;
				return Result;
			}
			[param: In] set
			{
				// The setter goes through SetState, so assigning the property also signals on
				// success.
				SetState(value);
			}
		}
		#endregion
		
		/// <summary>
		/// TObjectHelper forwarders give this class the Delphi TObject-style members.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TExternalDocumentLoaderData Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TExternalDocumentLoaderData Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static TClass ClassParent(TExternalDocumentLoaderData Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(TExternalDocumentLoaderData Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TExternalDocumentLoaderData Self, [In] TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(TExternalDocumentLoaderData Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TExternalDocumentLoaderData Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		#region ExternalDocumentUnit
		/// <summary>
		/// Makes sure the unit's class constructor has run before this type is used.
		/// </summary>
		static TExternalDocumentLoaderData()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExternalDocumentUnit.Units.ExternalDocumentUnit).TypeHandle);
		}
		#endregion
	}
	
	[Borland.Delphi.TUnitName("ExternalDocumentUnit")]
	public partial class TExternalDocumentMetadata : IComparable
	{
		public Guid FileUniqueIdGuid;
		public Guid ExternalDocumentGuid;
		
		public TExternalDocumentMetadata(Guid aFileUniqueIdGuid, Guid aExternalDocumentGuid)
		{
			FileUniqueIdGuid = aFileUniqueIdGuid;
			ExternalDocumentGuid = aExternalDocumentGuid;
		}
	/// <summary>
	/// Orders by FileUniqueIdGuid only, so two entries with the same file id but different document
	/// ids compare as equal (0). The argument must be a TExternalDocumentMetadata: another type
	/// makes the cast throw, and null fails when its field is read.
	/// </summary>
	public int CompareTo(object obj)
	{
	int result = FileUniqueIdGuid.CompareTo(((TExternalDocumentMetadata)(obj)).FileUniqueIdGuid);
	return result;
	}


		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TExternalDocumentMetadata Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TExternalDocumentMetadata Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static TClass ClassParent(TExternalDocumentMetadata Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(TExternalDocumentMetadata Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TExternalDocumentMetadata Self, [In] TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static MemberInfo MethodAddress(TExternalDocumentMetadata Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TExternalDocumentMetadata Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		#region ExternalDocumentUnit
		static TExternalDocumentMetadata()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExternalDocumentUnit.Units.ExternalDocumentUnit).TypeHandle);
		}
		#endregion
	}
}
