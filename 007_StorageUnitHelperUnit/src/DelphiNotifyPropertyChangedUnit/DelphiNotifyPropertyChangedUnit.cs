/*
 * Metaclass companions for six classes: the property-change notifier, its event observer, the
 * abstract command, the delegate command, the command module base and the form command. Each
 * static constructor creates a shared singleton of its metaclass and then forces the described
 * class's static initialization. Each instance constructor records that class's type handle and,
 * for derived classes, sets FClassParent to a static member of the parent's metaclass, so the
 * metaclasses form a chain matching the inheritance. CreateInstance takes the same arguments as
 * the class's constructor and returns the new object typed as object.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Input;
using Borland.Delphi;
using PelviZo;
using EventObserverUnit;
using DelphiNotifyPropertyChangedUnit;
using DelphiCommandUnit;
using DelphiDelegateCommandUnit;

namespace DelphiNotifyPropertyChangedUnit
{
	#region Global Types
	[TUnitNameAttribute("DelphiNotifyPropertyChangedUnit")]
	public partial class TDelphiNotifyPropertyChanged : INotifyPropertyChanged, IDisposable
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class TDelphiNotifyPropertyChangedMeta : __na21253d601aa31a4612b438b
		{
			/// <summary>
			/// Assigning NotifyPropertyChangedMeta first means it is already set when
			/// TDelphiNotifyPropertyChanged's static initialization runs.
			/// </summary>
			static TDelphiNotifyPropertyChangedMeta() { NotifyPropertyChangedMeta = new TDelphiNotifyPropertyChangedMeta();  RuntimeHelpers.RunClassConstructor(typeof(TDelphiNotifyPropertyChanged).TypeHandle);}
			public TDelphiNotifyPropertyChangedMeta() { FInstanceTypeHandle = typeof(TDelphiNotifyPropertyChanged).TypeHandle; }
			public virtual object CreateInstance()
			{
				return new TDelphiNotifyPropertyChanged();
			}
		}
	}

	internal partial class TPropertyChangedEventObserver : TEventObserver
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class TPropertyChangedEventObserverMeta : TEventObserver.__ne307fea0f5e7794e7f44a1e0
		{
			static TPropertyChangedEventObserverMeta() { PropertyChangedEventObserverMeta = new TPropertyChangedEventObserverMeta();  RuntimeHelpers.RunClassConstructor(typeof(TPropertyChangedEventObserver).TypeHandle);}
			/// <summary>
			/// The parent link comes from a static member of TEventObserver's metaclass, matching
			/// TPropertyChangedEventObserver deriving from TEventObserver.
			/// </summary>
			public TPropertyChangedEventObserverMeta() { FInstanceTypeHandle = typeof(TPropertyChangedEventObserver).TypeHandle; FClassParent = TEventObserver.__ne307fea0f5e7794e7f44a1e0.__nb235c1e93c71e7796b98d39c; }
			public virtual object CreateInstance()
			{
				return new TPropertyChangedEventObserver();
			}
		}
	}

	#endregion
}
namespace DelphiCommandUnit
{
	#region Global Types
	[TUnitNameAttribute("DelphiCommandUnit")]
	public abstract partial class TDelphiCommand : ICommand
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class TDelphiCommandMeta : __na21253d601aa31a4612b438b
		{
			static TDelphiCommandMeta() { DelphiCommandMeta = new TDelphiCommandMeta();  RuntimeHelpers.RunClassConstructor(typeof(TDelphiCommand).TypeHandle);}
			public TDelphiCommandMeta() { FInstanceTypeHandle = typeof(TDelphiCommand).TypeHandle; }
			/// <summary>
			/// Returns null because TDelphiCommand is abstract; the derived metaclasses here add
			/// CreateInstance overloads with delegate or storage-unit parameters rather than
			/// overriding this one.
			/// </summary>
			public virtual object CreateInstance()
			{
				return null;
			}
		}
	}
	#endregion
}
namespace DelphiDelegateCommandUnit
{
	#region Global Types
	[TUnitNameAttribute("DelphiDelegateCommandUnit")]
	public partial class TDelphiDelagateCommand : TDelphiCommand
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class TDelphiDelagateCommandMeta : TDelphiCommand.TDelphiCommandMeta
		{
			static TDelphiDelagateCommandMeta() { DelegateCommandMeta = new TDelphiDelagateCommandMeta();  RuntimeHelpers.RunClassConstructor(typeof(TDelphiDelagateCommand).TypeHandle);}
			/// <summary>
			/// Reading DelphiCommandMeta runs TDelphiCommandMeta's static constructor first if it
			/// has not run, so FClassParent receives the created singleton rather than null.
			/// </summary>
			public TDelphiDelagateCommandMeta() { FInstanceTypeHandle = typeof(TDelphiDelagateCommand).TypeHandle; FClassParent = TDelphiCommand.TDelphiCommandMeta.DelphiCommandMeta; }
			/// <summary>
			/// Both delegates go to the constructor unchanged; this overload takes parameters, so
			/// it sits beside the parameterless one instead of replacing it.
			/// </summary>
			public virtual object CreateInstance(TExecuteCommandMethod ExecuteMethod, TCanExecuteCommandMethod CanExecuteMethod)
			{
				return new TDelphiDelagateCommand(ExecuteMethod,CanExecuteMethod);
			}
		}
	}
	#endregion
}
namespace CommandModuleBaseUnit
{
	#region Global Types
	[TUnitNameAttribute("CommandModuleBaseUnit")]
	public partial class TCommandModuleBase : TDelphiNotifyPropertyChanged
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class TCommandModuleBaseMeta : TDelphiNotifyPropertyChanged.TDelphiNotifyPropertyChangedMeta
		{
			static TCommandModuleBaseMeta() { CommandModuleBaseMeta = new TCommandModuleBaseMeta();  RuntimeHelpers.RunClassConstructor(typeof(TCommandModuleBase).TypeHandle);}
			/// <summary>
			/// The parent link is the notifier's metaclass singleton, matching TCommandModuleBase
			/// deriving from TDelphiNotifyPropertyChanged.
			/// </summary>
			public TCommandModuleBaseMeta() { FInstanceTypeHandle = typeof(TCommandModuleBase).TypeHandle; FClassParent = TDelphiNotifyPropertyChanged.TDelphiNotifyPropertyChangedMeta.NotifyPropertyChangedMeta; }
			/// <summary>
			/// Needs the storage unit that the TCommandModuleBase constructor takes, so it is an
			/// overload alongside the parent's parameterless CreateInstance.
			/// </summary>
			public virtual object CreateInstance(TMEPStorageUnit StorageUnit)
			{
				return new TCommandModuleBase(StorageUnit);
			}
		}
	}
	#endregion
}
namespace NjFormCommandUnit
{
	#region Global Types
	[TUnitNameAttribute("NjFormCommandUnit")]
	public partial class TNjFormCommand : TDelphiDelagateCommand
	{
		[ComVisible(false), CLSCompliant(false)]
		public partial class TNjFormCommandMeta : TDelphiDelagateCommand.TDelphiDelagateCommandMeta
		{
			static TNjFormCommandMeta() { NjFormCommandMeta = new TNjFormCommandMeta();  RuntimeHelpers.RunClassConstructor(typeof(TNjFormCommand).TypeHandle);}
			/// <summary>
			/// Completes a three-level chain from the form command metaclass to the delegate
			/// command metaclass to the command metaclass, mirroring TNjFormCommand,
			/// TDelphiDelagateCommand and TDelphiCommand.
			/// </summary>
			public TNjFormCommandMeta() { FInstanceTypeHandle = typeof(TNjFormCommand).TypeHandle; FClassParent = TDelphiDelagateCommand.TDelphiDelagateCommandMeta.DelegateCommandMeta; }
			/// <summary>
			/// Takes the same delegate pair as the parent's overload but constructs a
			/// TNjFormCommand.
			/// </summary>
			public virtual object CreateInstance(TExecuteCommandMethod ExecuteMethod, TCanExecuteCommandMethod CanExecuteMethod)
			{
				return new TNjFormCommand(ExecuteMethod,CanExecuteMethod);
			}
		}
	}
	#endregion
}
