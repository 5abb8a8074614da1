/*
 * Holds rsCurrentVersion, the format version that WriteHeader stores in the first four header
 * bytes.
 */
namespace RecordStreamUnit.Units
{
	public sealed class RecordStreamUnit
	{
		public const byte rsCurrentVersion = 1;
		
		static RecordStreamUnit()
		{
		}
		
		public static void __Init() {}
	}
}
