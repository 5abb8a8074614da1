namespace AptaQueryManagerUnit
{
    /// <summary>The document's test questions (one of the storage unit's model managers).</summary>
    [Borland.Delphi.TUnitName("AptaQueryManagerUnit")]
    public class TAptaQueryManager : TorvaVio.TMEPModelManager
    {
        /// <summary>The questions the document holds (a standard question the user deleted is not among them).</summary>
        public AptaTestTypesUnit.TAptaTestQueries TestQuestions { get; private set; } = new AptaTestTypesUnit.TAptaTestQueries();
    }
}
