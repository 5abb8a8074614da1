namespace DgdFrameFactoryUnit
{
    /// <summary>
    /// The frame that edits one node of a document generator template (made by the node kind's GetFrame); nothing calls a member through it.
    /// </summary>
    [Borland.Delphi.TUnitName("DgdFrameFactoryUnit")]
    public interface IDgdNodeFrame
    {
    }
}
