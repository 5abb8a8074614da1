namespace ReportTypesUnit.Units
{
    public static class ReportTypesUnit
    {
    }
}
