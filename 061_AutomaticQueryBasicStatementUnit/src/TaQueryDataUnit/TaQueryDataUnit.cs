/*
 * Declares TTaQueryDataList, a subclass of TSortedObjectList, and TTaQueryData; neither adds
 * members.
 */
using SortedObjectListUnit;
namespace TaQueryDataUnit
{
	#region " TTaQueryDataList "

	public class TTaQueryDataList : TSortedObjectList
	{
	} //TTaQueryDataList

	#endregion

	#region " TTaQueryData "

	public class TTaQueryData
	{
	} //TTaQueryData


	#endregion

}
