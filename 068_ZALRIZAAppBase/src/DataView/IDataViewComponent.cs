
/*
 * Component placed in a FrameViewCore frame and set up through ComponentInit's arguments.
 */
namespace ZALRIZA.AppBase.DataView
{
    public interface IDataViewComponent
    {
        object[] _args { get; set; }
        FrameViewCore Frame { get; set; }
        void ComponentInit(params object[] args);
    }
}
