// Stand-in for Prism.Events.ThreadOption (Prism is not served): the stand-in calls every subscriber on the publisher's thread.
namespace Prism.Events
{
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }
}
