/*
 * Keeps an ordered stack of list interfaces in an untyped ArrayList, the last one added being the
 * top, and casts each item back to CompilerListInterface on the way out.
 */
using System.Collections;

namespace Cyvevia.Engines.ReportCompiler
{

    public class CompilerEnvironmentList {
	// list used to implement the stack of list interfaces
	private ArrayList arrayList = new ArrayList();

	public virtual void  add(CompilerListInterface element) 
	{
		arrayList.Add(element);
	}

	public virtual CompilerListInterface get_Renamed(int index) 
	{
		return (CompilerListInterface) arrayList[index];
	}

	public virtual int indexOf(CompilerListInterface element) 
	{
		return arrayList.IndexOf(element);
	}

	public virtual int lastIndexOf(CompilerListInterface element) 
	{
		return arrayList.LastIndexOf(element);
	}

	public virtual CompilerListInterface  remove(int index) 
	{
		var o = arrayList[index];
		arrayList.RemoveAt(index);
		return (CompilerListInterface) (o);
	}

	public virtual CompilerListInterface removeLastItem()
	{
		// The top is the last item; on an empty list the index is -1 and ArrayList throws
		// ArgumentOutOfRangeException.
		var o = arrayList[arrayList.Count - 1];
		arrayList.RemoveAt(arrayList.Count - 1);
		return (CompilerListInterface) (o);
	}

	public virtual CompilerListInterface set_Renamed(int index, CompilerListInterface element) 
	{
		var oldElement = arrayList[index];
		arrayList[index] = element;
		// The replaced element is returned, not the new one.
		return (CompilerListInterface) (oldElement);
	}

	public virtual int size() 
	{
		return arrayList.Count;
	}
}

}
