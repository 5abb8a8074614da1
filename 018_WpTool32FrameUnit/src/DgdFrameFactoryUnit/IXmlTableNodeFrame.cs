namespace DgdFrameFactoryUnit
{
    /// <summary>
    /// The frame of a table node (TXmlTable32Frame); nothing calls a member through it.
    /// </summary>
    [Borland.Delphi.TUnitName("DgdFrameFactoryUnit")]
    public interface IXmlTableNodeFrame
    {
    }
}
