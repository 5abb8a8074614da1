/*
 * Tests for the word-processor document layer: the model manager that stores documents by
 * identifier, the compile switch kept through the manager's Settings callbacks, model-to-view
 * notification, the view factory, the file-storage event manager and the view options component.
 * The nested test types take the place of real views, observers and creators. Each of them records
 * what reaches it, so the tests can assert on the exact order and count of calls.
 */
using System.Collections.Generic;
using Borland.Vcl;
using CYVEVIAModelUnit;
using CYVEVIAViewUnit;
using DataModelTypes;
using FileStorageUnit;
using PelviZo;
using SimpleObjects;
using WordProcessorModelManagerUnit;
using WordProcessorModelUnit;
using WordProcessorViewOptionsComponentUnit;
using WordProcessorViewOptionsUnit;
using WPViewUnit;
using WpViewFactoryUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class WordProcessorModelTests
    {
        /// <summary>
        /// A view as the view manager holds them (065's WPF view does not run here).
        /// </summary>
        class TTestView : IMEPView, IMEPModelNotification
        {
            /// <summary>
            /// The model this view was last given. SetModel reads it before overwriting it, so the
            /// helper receives both the old and the new model.
            /// </summary>
            public object Model;
            /// <summary>
            /// Records, in order of arrival, each command number a model sends to this view.
            /// </summary>
            public readonly List<int> Commands = new List<int>();
            /// <summary>
            /// TMEPView.SetModel gets the previous model first. The notification test shows that
            /// after a switch only the new model reaches the view, so the assignment must come
            /// after the call.
            /// </summary>
            public void SetModel(object aModel, object aOptions) { TMEPView.SetModel(this, Model, aModel); Model = aModel; }
            public object GetModel() { return Model; }
            public object GetInstance() { return this; }
            public void FreeInterface(out object ObjectReference) { ObjectReference = this; }
            public void Embed(TWinControl Container) { }
            public void Disembed() { }
            public void ViewOpen() { }
            public void ViewClose(TViewResult aViewResult) { }
            public void SaveDataToModel() { }
            public void AddObserver(IMEPViewObserver Observer) { }
            public void RemoveObserver(IMEPViewObserver Observer) { }
            /// <summary>
            /// Logs only the command number. The value is ignored here.
            /// </summary>
            public void ModelNotification(object Sender, int Command, object Value) { Commands.Add(Command); }
        }

        /// <summary>
        /// Keeps only title updates. The value is cast to TStringObject, so any other value type
        /// for vcUpdateTitle would throw.
        /// </summary>
        class TTestObserver : IMEPViewObserver
        {
            public readonly List<string> Titles = new List<string>();
            public void ViewNotification(TMEPViewCommand Command, object Value)
            {
                if (Command == TMEPViewCommand.vcUpdateTitle)
                    Titles.Add(((TStringObject)Value).Value);
            }
        }

        /// <summary>
        /// A creator that makes a view only for the model it was built with. Built with null, it
        /// matches no real model and declines every request.
        /// </summary>
        class TTestCreator : TWpViewFactory.TCreator
        {
            readonly IMEPModel FModel;
            public TTestCreator(IMEPModel aModel) { FModel = aModel; }
            public override bool CreateView(IMEPModel Model, object Options, IMEPView CurrentView, out IMEPView NewView)
            {
                // Reference comparison: a model with an equal identifier from another manager
                // still gets no view.
                NewView = Model == FModel ? new TTestView() : null;
                return NewView != null;
            }
            /// <summary>
            /// Always declines, so the factory's hidden-view request fails unless another
            /// registered creator answers it.
            /// </summary>
            public override bool CreateHiddenView(IMEPModel Model, object Options, out IWpHiddenView NewView)
            {
                NewView = null;
                return false;
            }
        }

        [Fact]
        public void DocumentsAreInsertedFoundAndDeletedByIdentifier()
        {
            TWordProcessorModelManager Manager = new TWordProcessorModelManager();
            // InsertModel takes the identifier. Identifiers 0 and 2 leave a gap, so index and
            // identifier differ for Second: index 1, identifier 2.
            TWordProcessorModel First = Manager.InsertModel(0);
            TWordProcessorModel Second = Manager.InsertModel(2);
            Second.Title = "Report";

            Assert.Equal(2, Manager.ModelsCount);
            Assert.Same(Second, Manager[1]);
            Assert.Same(Second, Manager.FindModel(2));
            // No model has identifier 1, so the lookup by identifier finds nothing, even though
            // index 1 exists.
            Assert.Null(Manager.FindModel(1));
            Assert.Same(Manager, First.ModelManager);
            // A new model starts with an empty RTF file name, not null.
            Assert.Equal("", First.RTFFileName);

            // Deletes by identifier. The second call names an identifier that does not exist and
            // must not throw or remove anything.
            Manager.DeleteModel(0);
            Manager.DeleteModel(5);

            Assert.Equal(1, Manager.ModelsCount);
            // After the deletion the remaining model moves up from index 1 to index 0.
            Assert.Same(Second, Manager[0]);
        }

        [Fact]
        public void ADocumentIsCompiledUnlessTheUserEditsIt()
        {
            TWordProcessorModelManager Manager = new TWordProcessorModelManager();
            TWordProcessorModel Model = Manager.InsertModel(0);
            List<TWordProcessorModel> Compiled = new List<TWordProcessorModel>();
            // Collects every model the manager is asked to compile, so the test can count
            // compilations.
            Manager.Settings.OnCompileDoc = m => Compiled.Add(m);

            // The first compile runs because the flag is still off. The second is skipped once the
            // flag is set through Settings.
            Model.CompileDoc();
            Manager.Settings.DoOnSetDoNotCompile(Model, true);
            Model.CompileDoc();

            Assert.Equal(new[] { Model }, Compiled);
            // With no get/set handlers installed, the flag lands on the model itself and Settings
            // reads it back from there.
            Assert.True(Model.DoNotCompile);
            Assert.True(Manager.Settings.DoOnGetDoNotCompile(Model));
        }

        [Fact]
        public void TheHostMayKeepTheDoNotCompileFlagItself()
        {
            TWordProcessorModelManager Manager = new TWordProcessorModelManager();
            TWordProcessorModel Model = Manager.InsertModel(0);
            Dictionary<int, bool> Kept = new Dictionary<int, bool>();
            // A missing key reads as false, so a model never set counts as compilable.
            Manager.Settings.OnGetDoNotCompile = m => Kept.ContainsKey(m.Identifier) && Kept[m.Identifier];
            Manager.Settings.OnSetDoNotCompile = (m, v) => Kept[m.Identifier] = v;
            int Compiles = 0;
            Manager.Settings.OnCompileDoc = m => Compiles++;

            // The set handler stores the flag in the dictionary instead of on the model.
            // CompileDoc must ask the get handler, which is why Compiles stays 0 while
            // Model.DoNotCompile stays false.
            Manager.Settings.DoOnSetDoNotCompile(Model, true);
            Model.CompileDoc();

            Assert.False(Model.DoNotCompile);
            Assert.True(Kept[0]);
            Assert.Equal(0, Compiles);
        }

        [Fact]
        public void AViewHearsOnlyTheModelItShowsAndTellsItsObserversTheTitle()
        {
            TWordProcessorModelManager Manager = new TWordProcessorModelManager();
            TWordProcessorModel Old = Manager.InsertModel(0);
            TWordProcessorModel Shown = Manager.InsertModel(1);
            TTestView View = new TTestView();

            // Showing Old and then Shown moves the view's registration: afterwards only Shown's
            // notifications arrive.
            View.SetModel(Old, null);
            View.SetModel(Shown, null);
            // Old's reload is not heard. Shown's is heard, so Commands holds exactly one entry.
            Old.NotifyViews((int)TMEPModel.TMEPReloadViews.ReloadAllViews, null);
            Shown.NotifyViews((int)TMEPModel.TMEPReloadViews.ReloadDocOnDeactivated, new TBooleanObject(false));

            Assert.Equal(new[] { (int)TMEPModel.TMEPReloadViews.ReloadDocOnDeactivated }, View.Commands);

            TInterfaceList Observers = new TInterfaceList();
            TTestObserver Observer = new TTestObserver();
            Observers.Add(Observer);
            Observers.Add(new TTestObserver());
            // Removes the second observer, found by position, so only the first one receives the
            // title.
            Observers.Remove(Observers.Get(1));
            TMEPView.NotifyObservers(Observers, TMEPViewCommand.vcUpdateTitle, new TStringObject("Annual report"));
            Assert.Equal(new[] { "Annual report" }, Observer.Titles);
        }

        [Fact]
        public void TheFirstCreatorThatMakesAViewWins()
        {
            TWordProcessorModel Model = new TWordProcessorModelManager().InsertModel(0);
            // The creator built with null declines. The factory goes on to the next one, whose
            // view is returned.
            TWpViewFactory.AddFactory(new TTestCreator(null));
            TWpViewFactory.AddFactory(new TTestCreator(Model));

            Assert.True(TWpViewFactory.CreateView(Model, new TWordProcessorViewOptions(), null, out IMEPView View));
            Assert.IsType<TTestView>(View);
            // A model from a fresh manager matches neither creator, so the call fails and the out
            // view is null.
            Assert.False(TWpViewFactory.CreateView(new TWordProcessorModelManager().InsertModel(0), null, null, out View));
            Assert.Null(View);
            // Both creators decline hidden views, so the request fails.
            Assert.False(TWpViewFactory.CreateHiddenView(Model, null, out IWpHiddenView Hidden));
        }

        [Fact]
        public void ListenersHearTheSavesOfTheFileStorageUntilTheyLeave()
        {
            TMEPStorageUnit Unit = new TMEPStorageUnit();
            List<string> Heard = new List<string>();
            // Logs the event type and the unit's Id, so the assertion shows which event reached
            // the listener and for which unit.
            TFileStorageEvent Listener = (e, v) => Heard.Add(e + " " + ((TMEPStorageUnit)v).Id);
            TFileStorageEventManager Manager = TFileStorageEventManager.GetInstance();

            // Listener added, Save heard, listener removed, SaveCompleted not heard. The log
            // therefore holds one entry.
            Manager.AddListener(Listener);
            Manager.DoEvent(TFileStorageEventType.Save, Unit);
            Manager.RemoveListener(Listener);
            Manager.DoEvent(TFileStorageEventType.SaveCompleted, Unit);

            // GetInstance returns the same manager each time.
            Assert.Same(Manager, TFileStorageEventManager.GetInstance());
            Assert.Equal(new[] { "Save " + Unit.Id }, Heard);
            // Each new storage unit gets its own Id.
            Assert.NotEqual(Unit.Id, new TMEPStorageUnit().Id);
        }

        [Fact]
        public void TheOptionsComponentHandsItsSettingsToAView()
        {
            TWordProcessorViewOptionsComponent Component = new TWordProcessorViewOptionsComponent(null);
            TNotifyEvent InitPage = s => { };
            TNotifyEvent Other = s => { };
            Component.ShowDGD = true;
            Component.ShowDoNotCompileOption = true;
            Component.OnInitPage += InitPage;
            Component.OnClosePage += Other;
            // Removing a handler that was never added to OnClosePage leaves Other in place.
            Component.OnClosePage -= InitPage;
            TWordProcessorViewOptions Options = new TWordProcessorViewOptions();

            // Copies the flags and the event handlers onto the options object. A handler never set
            // stays null.
            Component.UpdateOptions(Options);

            Assert.True(Options.ShowDGD);
            Assert.True(Options.ShowDoNotCompileOption);
            Assert.Same(InitPage, Options.get_OnInitPage());
            Assert.Same(Other, Options.get_OnClosePage());
            Assert.Null(Options.get_OnCursorPosUpdated());
        }
    }
}
