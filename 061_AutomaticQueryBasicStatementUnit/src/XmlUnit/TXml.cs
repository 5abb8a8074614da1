/*
 * Declares the class TXml, which has no members here.
 */
namespace XmlUnit
{
	#region " TXml "

	public class TXml
	{
	} //TXml


	#endregion

}
