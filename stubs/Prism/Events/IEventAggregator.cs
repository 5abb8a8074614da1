// Stand-in for Prism.Events.IEventAggregator (Prism is not served).
namespace Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }
}
