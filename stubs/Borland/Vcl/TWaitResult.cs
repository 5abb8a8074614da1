// Stand-in for Borland.Vcl's TWaitResult (SyncObjs unit): the outcome of waiting on an event.
namespace Borland.Vcl
{
    public enum TWaitResult { wrSignaled, wrTimeout, wrAbandoned, wrError }
}
