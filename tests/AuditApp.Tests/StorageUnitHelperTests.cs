/*
 * Tests TStorageUnitHelper, the static lookup from a storage unit to its app process, and the code
 * that goes through it. Command modules and command model managers enqueue commands on their
 * unit's process, a model finds its process through its manager's storage unit, and IsStudioApp
 * checks the helper against the application flag. The helper is set by a static Init, so each test
 * that sets it resets it to null in finally. The last test checks how a process view model
 * initialises and reports its disposal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using AppProcessViewModelUnit;
using CommandModuleBaseUnit;
using Core;
using CyveviaCommandModelManagerUnit;
using CyveviaSystemTypes;
using IBaseAppProcessMainVmUnit;
using IBaseAppProcessUnit;
using IStorageUnitHelperUnit;
using PelviZo;
using StorageUnitHelperUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class StorageUnitHelperTests
    {
        internal class TProcess : IBaseAppProcess, IBaseAppProcessMainVM
        {
            public TMEPStorageUnit StorageUnit;
            /// <summary>
            /// Stores each command followed by its parameter, which gives the flat list the
            /// assertions compare against.
            /// </summary>
            public List<object> Enqueued = new List<object>();
            public int Disposals;
            public void EnqueueCommand(ICommand Command, object Parameter) { Enqueued.Add(Command); Enqueued.Add(Parameter); }
            public void EnqueueCommandId(string CommandId, object Parameter) { }
            public AppProcessMetaData MetaData() { return null; }
            public void MainViewModelDisposed() { Disposals++; }
            public object MainView() { return null; }
            /// <summary>
            /// Returns the process itself, so the main-form view model lookup yields the same
            /// object as the process lookup.
            /// </summary>
            public object MainViewViewModel() { return this; }
            public void RecieveNotification(int msgNo, object data) { }
            public bool OkToClose() { return true; }
            public BaseAppProcessIds BaseAppProcessId() { return BaseAppProcessIds.Audit; }
            public string Title() { return "Audit"; }
            public TMEPStorageUnit GetStorageUnit() { return StorageUnit; }
        }

        /// <summary>The host's helper: one process per storage unit.</summary>
        internal class THostHelper : IStorageUnitHelper
        {
            public Dictionary<TMEPStorageUnit, TProcess> Processes = new Dictionary<TMEPStorageUnit, TProcess>();
            /// <summary>
            /// A null unit returns null before TryGetValue, which would throw on a null key; a unit
            /// without a process also gives null.
            /// </summary>
            public IBaseAppProcess FindAppProcess(TMEPStorageUnit StorageUnit) { TProcess P; return StorageUnit != null && Processes.TryGetValue(StorageUnit, out P) ? P : null; }
            public object FindAppProcessMainFormViewModel(TMEPStorageUnit StorageUnit) { TProcess P; return StorageUnit != null && Processes.TryGetValue(StorageUnit, out P) ? P.MainViewViewModel() : null; }
            /// <summary>
            /// These id lookups are not used by the tests and find nothing.
            /// </summary>
            public TMEPStorageUnit FindDelfStorageUnit(int RootId) { return null; }
            public TMEPStorageUnit FindStorageUnit(int StorageUnitId) { return null; }
        }

        /// <summary>
        /// A concrete subclass, so a manager can be created with its StorageUnit set.
        /// </summary>
        class TCommandModelManager : TCyveviaCommandModelManager { }

        class TCommand : ICommand
        {
            /// <summary>
            /// Empty accessors, so this command never raises CanExecuteChanged.
            /// </summary>
            public event EventHandler CanExecuteChanged { add { } remove { } }
            public bool CanExecute(object parameter) { return true; }
            public void Execute(object parameter) { }
        }

        [Fact]
        public void CommandsGoToTheProcessOfTheirStorageUnit()
        {
            TMEPStorageUnit Unit = new TMEPStorageUnit(), Other = new TMEPStorageUnit();
            TProcess Process = new TProcess { StorageUnit = Unit };
            THostHelper Host = new THostHelper();
            Host.Processes[Unit] = Process;
            // Init sets a static, so everything that reads the helper sees this host until finally
            // resets it.
            TStorageUnitHelper.Init(Host);
            try
            {
                TCommand Command = new TCommand();
                new TCommandModuleBase(Unit).EnqueueCommand(Command, 1);
                new TCommandModelManager { StorageUnit = Unit }.EnqueueCommand(Command, 2);
                // A storage unit without a process drops the command.
                new TCommandModuleBase(Other).EnqueueCommand(Command, 3);
                new TCommandModelManager { StorageUnit = Other }.EnqueueCommand(Command, 4);
                // Only the two commands for Unit reach the process, each with its parameter
                // unchanged and in call order.
                Assert.Equal(new object[] { Command, 1, Command, 2 }, Process.Enqueued);
            }
            finally
            {
                TStorageUnitHelper.Init(null);
            }
        }

        class TModel : DataModelTypes.IMEPModel
        {
            public DataModelTypes.IMEPModelManager Manager;
            public DataModelTypes.IMEPModelManager GetModelManagerInterface() { return Manager; }
        }

        [Fact]
        public void AModelFindsTheProcessOfItsManagersStorageUnit()
        {
            TMEPStorageUnit Unit = new TMEPStorageUnit();
            TProcess Process = new TProcess { StorageUnit = Unit };
            THostHelper Host = new THostHelper();
            Host.Processes[Unit] = Process;
            TStorageUnitHelper.Init(Host);
            try
            {
                // The model has no storage unit of its own; the helper reaches the process through
                // GetModelManagerInterface and that manager's StorageUnit.
                TModel Model = new TModel { Manager = new TCommandModelManager { StorageUnit = Unit } };
                Assert.Same(Process, TStorageUnitHelper.FindAppProcess(Model));
                Assert.Same(Process, TStorageUnitHelper.FindAppProcessMainFormViewModel(Model));
                // A manager with no storage unit leads to no process.
                Model.Manager = new TCommandModelManager();
                Assert.Null(TStorageUnitHelper.FindAppProcess(Model));
            }
            finally
            {
                TStorageUnitHelper.Init(null);
            }
        }

        [Fact]
        public void WithoutAHelperNothingIsFound()
        {
            // With no helper set, lookups return null, and enqueuing a command does nothing
            // instead of throwing.
            TStorageUnitHelper.Init(null);
            Assert.Null(TStorageUnitHelper.FindAppProcess(new TMEPStorageUnit()));
            Assert.Null(TStorageUnitHelper.FindAppProcessMainFormViewModel(new TMEPStorageUnit()));
            new TCommandModuleBase(new TMEPStorageUnit()).EnqueueCommand(new TCommand(), null);
        }

        [Fact]
        public void StudioAppMustAgreeWithTheHelper()
        {
            try
            {
                // IsStudioApp needs the helper to be set exactly when the application flag says
                // studio. Flag off with no helper gives false, flag on with a helper gives true,
                // and either mismatch throws. Assert.Throws checks the exact type, so the throw
                // must be Exception itself.
                TStorageUnitHelper.Init(null);
                TMEPApplication.SetIsStudioApp(false);
                Assert.False(TStorageUnitHelper.IsStudioApp(null));
                TMEPApplication.SetIsStudioApp(true);
                Assert.Throws<Exception>(() => TStorageUnitHelper.IsStudioApp(null));
                TStorageUnitHelper.Init(new THostHelper());
                Assert.True(TStorageUnitHelper.IsStudioApp(null));
                TMEPApplication.SetIsStudioApp(false);
                Assert.Throws<Exception>(() => TStorageUnitHelper.IsStudioApp(null));
            }
            finally
            {
                TStorageUnitHelper.Init(null);
                // Both globals are restored, so later tests see no helper and a non-studio app.
                TMEPApplication.SetIsStudioApp(false);
            }
        }

        class TViewModel : AppProcessViewModel
        {
            public int Inits;
            /// <summary>
            /// Counts calls, so the test can check that assigning AppProcess calls Init once.
            /// </summary>
            public override void Init() { Inits++; }
        }

        [Fact]
        public void ProcessViewModelInitsOnItsProcessAndTellsItOnceOfItsDisposal()
        {
            TProcess Process = new TProcess();
            TViewModel Vm = new TViewModel();
            List<string> Changed = new List<string>();
            Vm.PropertyChanged += (s, e) => Changed.Add(e.PropertyName);
            // Assigning the process calls Init and raises PropertyChanged for AppProcess only.
            Vm.AppProcess = Process;
            Assert.Equal(1, Vm.Inits);
            Assert.Equal(new[] { "AppProcess" }, Changed);
            Vm.Dispose();
            // A second Dispose must not notify the process again, so Disposals stays at 1;
            // AppProcess is cleared.
            Vm.Dispose();
            Assert.Equal(1, Process.Disposals);
            Assert.Null(Vm.AppProcess);
        }
    }
}
