/*
 * Wires a named event on an element to a command found by binding path, the code counterpart of an
 * interactivity EventTrigger holding an InvokeCommandAction.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Interactivity;
using EventTrigger = System.Windows.Interactivity.EventTrigger;

namespace AlriVik.Infrastucture.Event
{
    public static class EventCommand
    {
        public static void EventToCommand(this DependencyObject be, string eventName, string commandName)
        {
            _EventToCommand(be, eventName, commandName);
        }

        static void _EventToCommand(DependencyObject be, string eventName, string commandName)
        {
            InvokeCommandAction bt = new InvokeCommandAction();
            // The element itself is sent as the command parameter.
            bt.CommandParameter = be;
            // The Binding sets only a path, so commandName is looked up on the data context the
            // action gets once attached.
            BindingOperations.SetBinding(bt, InvokeCommandAction.CommandProperty, new Binding(commandName));
            EventTrigger trigger = new EventTrigger(eventName);
            trigger.Actions.Add(bt);
            // GetTriggers creates the collection on first use; adding the trigger attaches it to
            // the element and starts listening for eventName.
            Interaction.GetTriggers(be).Add(trigger);
        }
    }
}
