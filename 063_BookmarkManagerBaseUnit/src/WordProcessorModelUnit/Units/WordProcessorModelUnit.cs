namespace WordProcessorModelUnit.Units
{
	/// <summary>
	/// The unit class of WordProcessorModelUnit (units that use it run its class constructor).
	/// </summary>
	public sealed class WordProcessorModelUnit
	{
	}
}
