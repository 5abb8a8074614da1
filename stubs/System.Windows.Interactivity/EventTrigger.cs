// Stand-in for System.Windows.Interactivity.EventTrigger (not served): fires when the named event of its element is raised.
using System.Reflection;

namespace System.Windows.Interactivity
{
    public class EventTrigger : TriggerBase
    {
        /// <summary>
        /// EventName stays null here, where the Interactivity EventTrigger defaults to Loaded.
        /// </summary>
        public EventTrigger()
        {
        }

        public EventTrigger(string eventName)
        {
            EventName = eventName;
        }

        public string EventName { get; set; }

        protected override void OnAttached()
        {
            var eventInfo = AssociatedObject.GetType().GetEvent(EventName, BindingFlags.Public | BindingFlags.Instance);
            if (eventInfo == null) throw new ArgumentException($"{AssociatedObject.GetType().Name} has no event {EventName}.");
            var handler = GetType().GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance);
            eventInfo.AddEventHandler(AssociatedObject, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, handler));
        }

        private void OnEvent(object sender, EventArgs eventArgs) => InvokeActions(eventArgs);

        protected override Freezable CreateInstanceCore() => new EventTrigger();
    }
}
