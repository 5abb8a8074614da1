/*
 * Cursor over loop instances, kept either as an explicit list of instance numbers with names or as
 * an integer range from startIndex to endIndex. The first addInstance or addInstanceAndName call
 * creates the lists, and from then on every method uses them and ignores the range. first, next,
 * previous and last move current, eol and bol report when it has passed either end, and
 * CurrentInstance and CurrentName read at it.
 */
namespace Cyvevia.Engines.ReportCompiler
{
	using System;
	using System.Collections;

	class CompilerInstanceList:CompilerListInterface
	{
		public static int ENDLESS_LOOP = 0;
		public static int INSTANCE_LOOP = 1;
	
		private int typeOfLoop, root, instance;
		private string form;
	
		internal ArrayList instanceList = null;
		internal ArrayList nameList = null;
	
		/// <summary>
		/// current is a list index in list mode but the instance number itself in range mode.
		/// </summary>
		private int startIndex = 0, endIndex = 0, current;
		
		public virtual int TypeOfLoop { get { return typeOfLoop ;}  }
		public virtual int Root { get{ return root;}  }
		public virtual string Form { get{ return form;}  }
		public virtual int Instance { get{ return instance;}  }
		/// <summary>
		/// In list mode this indexes instanceList, so check eol() and bol() first; in range mode
		/// the cursor is returned, e.g. 4 for the range 3..5 after one next().
		/// </summary>
		public virtual int CurrentInstance
		{ 
			get
			{
				if (instanceList != null)
					return (int) instanceList[current];
				else
					return current;
			} 
		}
		public virtual string CurrentName
		{ 
			get
			{
				if (nameList != null)
					return (string) nameList[current];
				else
					return "";
			} 
		}
	
		public CompilerInstanceList(int loopType, int root, string form, int instance)
		{
			typeOfLoop = loopType;
			this.root = root;
			this.form = form;
			this.instance = instance;
			current = 0;
		}
		public CompilerInstanceList(int loopType, int root, string form, int instance, int startIndex, int endIndex): this(loopType, root, form, instance)
		{
			this.startIndex = startIndex;
			this.endIndex = endIndex;
			current = startIndex;
		}
		/// <summary>
		/// Both lists grow together, so nameList[i] names instanceList[i]; a plain add stores an
		/// empty name.
		/// </summary>
		public virtual void addInstance(int instance)
		{
			if (instanceList == null)
			{
				instanceList = new ArrayList();
				nameList = new ArrayList();
			}
			instanceList.Add(instance);
			nameList.Add("");
		}

		public virtual void addInstanceAndName(int instance, string name)
		{
			if (instanceList == null)
			{
				instanceList = new ArrayList();
				nameList = new ArrayList();
			}
			instanceList.Add(instance);
			nameList.Add(name);
		}
	
		/// <summary>
		/// In list mode current goes to 0, so call this after adding instances; otherwise the range
		/// constructor leaves current at startIndex.
		/// </summary>
		public virtual void first()
		{
			if (instanceList != null)
				current = 0;
			else
				current = startIndex;
		}
	
		public virtual void last()
		{
			if (instanceList != null)
				current = instanceList.Count - 1;
			else
				current = endIndex;
		}
	
		/// <summary>
		/// Stops one past the end, at Count or endIndex + 1, so eol() stays true on further calls.
		/// </summary>
		public virtual void next()
		{
			if (instanceList != null)
			{
				if (current < instanceList.Count)
				{
					current++;
				}				
			}
			else if (current <= endIndex)
			{
				current++;
			}
		}
		
		/// <summary>
		/// Likewise stops one before the start, at -1 or startIndex - 1, where bol() is true.
		/// </summary>
		public virtual void previous()
		{
			if (instanceList != null)
			{
				if (current >= 0)
					current--;
			}
			else if (current >= startIndex)
			{
				current--;
			}
	
		}

		public virtual bool eol()
		{
			if (instanceList != null)
				return (current >= instanceList.Count);
			else
				return (current > endIndex);
		}

		public virtual bool bol()
		{
			if (instanceList != null)
				return (current < 0);
			else
				return (current < startIndex);
		}

		/// <summary>
		/// Range mode counts both ends, so 3..5 gives 3.
		/// </summary>
		public virtual int NumberOfLoopInstances()
		{
			if (instanceList != null)
				return instanceList.Count;
			else
				return (endIndex - startIndex) + 1;
		}		
	}
}
