namespace OpenDgdTemplatesService
{
    /// <summary>
    /// Tells the views that list the open dgd templates (062's EditableDgdTemplatesViewModel) what happens to them.
    /// </summary>
    public partial class TOpenDgdTemplatesService
    {
        public static event TOpenDgdTemplatesServiceEvent OpenDgdTemplatesServiceEventHandler;

        public static void DoNotify(TOpenDgdTemplatesEvent AEvent, object ASender)
        {
            TOpenDgdTemplatesServiceEvent Handler = OpenDgdTemplatesServiceEventHandler;
            if (Handler != null)
                Handler(AEvent, ASender);
        }
    }
}
