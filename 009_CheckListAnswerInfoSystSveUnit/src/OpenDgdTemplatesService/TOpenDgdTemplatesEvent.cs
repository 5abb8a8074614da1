namespace OpenDgdTemplatesService
{
    /// <summary>What happened to the open dgd templates (the service's listeners are told).</summary>
    [Borland.Delphi.TUnitName("OpenDgdTemplatesService")]
    public enum TOpenDgdTemplatesEvent
    {
        odteNewTemplateAdded,
        odteTemplateToBeClosed
    }

    public delegate void TOpenDgdTemplatesServiceEvent(TOpenDgdTemplatesEvent openDgdTemplatesEvent, object sender);
}
