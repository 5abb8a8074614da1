/*
 * Checks the command and change-notification helpers. A delegate command is guarded by a
 * can-execute predicate, and a form command hands itself to its method and raises a show-form
 * event. A notifier reports property changes to its event and to each added observer.
 */
using System.Collections.Generic;
using System.ComponentModel;
using DelphiDelegateCommandUnit;
using DelphiNotifyPropertyChangedUnit;
using NjFormCommandUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class DelphiCommandTests
    {
        [Fact]
        public void DelegateCommandRunsItsMethodWhenAllowed()
        {
            List<object> Run = new List<object>();
            TDelphiDelagateCommand Command = new TDelphiDelagateCommand(p => Run.Add(p), p => (int)p > 0);
            Assert.True(Command.CanExecute(1));
            Assert.False(Command.CanExecute(0));
            Command.Execute(5);
            Assert.Equal(new object[] { 5 }, Run);
            // Without an execute method nothing can run, whatever the can-execute method says.
            Assert.False(new TDelphiDelagateCommand(null, p => true).CanExecute(1));
            Assert.False(new TDelphiDelagateCommand(null, null).CanExecute(1));
            // With an execute method and no predicate, every call can execute.
            Assert.True(new TDelphiDelagateCommand(p => { }, null).CanExecute(1));
        }

        [Fact]
        public void FormCommandExecutesWithItselfAndShowsItsForm()
        {
            object Got = null;
            TNjFormCommand Command = new TNjFormCommand(p => Got = p, null) { FormID = "F1" };
            // The argument given to Execute is not used; the method receives the command itself.
            Command.Execute("ignored");
            Assert.Same(Command, Got);
            int Shown = -1;
            Command.OnShowForm += (Sender, Instance) => Shown = Instance;
            Command.ShowForm(3);
            Assert.Equal(3, Shown);
        }

        class TNotifier : TDelphiNotifyPropertyChanged
        {
            /// <summary>
            /// Exposes the protected NotifyChanged so the test can raise a change by name.
            /// </summary>
            public void Change(string Name) { NotifyChanged(Name); }
        }

        [Fact]
        public void PropertyChangesReachTheEventAndEachObserverUntilRemoved()
        {
            TNotifier N = new TNotifier();
            List<string> Heard = new List<string>();
            N.PropertyChanged += (s, e) => Heard.Add("event:" + e.PropertyName);
            PropertyChangedEventHandler Observer = (s, e) => Heard.Add("observer:" + e.PropertyName);
            N.AddObserver(Observer);
            N.Change("A");
            N.RemoveObserver(Observer);
            N.Change("B");
            // The event is raised before the observer, and after RemoveObserver only the event
            // still hears changes.
            Assert.Equal(new[] { "event:A", "observer:A", "event:B" }, Heard);
            N.Dispose();
        }
    }
}
