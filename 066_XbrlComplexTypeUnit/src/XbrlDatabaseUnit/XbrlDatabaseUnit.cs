/*
 * Keeps a sorted collection of value-definition or tuple-definition lists, each keyed by a group
 * and an id, and stores it as an XML entry inside a password-protected zip archive. TXbrlDatabase
 * holds TXbrlDbItem objects in a TSortedObjectList ordered by CompareEvent. Load clears that list
 * and rebuilds one item per child of the XML root. Save writes every item under a new DB root and
 * replaces the archive entry. Lookups go through FindItem, which searches with a temporary key
 * item, and the group helpers rely on the sort order keeping one group's items next to each other.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using CYVEVIAZipFileUnit;
using SortedObjectListUnit;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using XbrlTupleValueDefinitionUnit;
using XbrlValueDefinitionUnit;

namespace XbrlDatabaseUnit
{
	[TUnitName("XbrlDatabaseUnit")]
	public partial class TXbrlDbItem : IDisposable
	{
		/// <summary>
		/// Group and id form the item's key; TXbrlDatabase sorts and searches on them, comparing
		/// without regard to case.
		/// </summary>
		internal string FGroup;
		internal string FId;
		/// <summary>
		/// The XML constructor fills exactly one of these two lists, and Save writes the tuple list
		/// whenever this one is null.
		/// </summary>
		internal TXbrlValueDefinitionList FValueDef;
		internal TXbrlTupleValueDefinitionList FTupleValueDef;

		
		/// <summary>
		/// Set by Dispose so that a second call does not free the lists again.
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Builds an item without definition lists; FindItem uses this form as a search key, and
		/// AddItem sets a list afterwards.
		/// </summary>
		public TXbrlDbItem([In] string aGroup, [In] string aId)
		{
			FGroup = aGroup;
			FId = aId;
		}
		
		[TIdentifier("CreateOnLoad")]
		public TXbrlDbItem(IXMLNode aNode, [In] [DefaultParameterValue(TCreateOnLoadTag.None)] TCreateOnLoadTag aTag)
		{
			FGroup = Convert.ToString(aNode.GetAttribute("group"));
			FId = Convert.ToString(aNode.GetAttribute("id"));
			// A def child selects the value-definition form; without one, the node is read as a
			// tuple definition from its tuple-def child.
			IXMLNode defNode = aNode.GetChildNodes().FindNode("def");
			if (defNode != null)
			{
				FValueDef = new TXbrlValueDefinitionList(true);
				FValueDef.Load(defNode);
			}
			else
			{
				FTupleValueDef = new TXbrlTupleValueDefinitionList(true);
				FTupleValueDef.Load(aNode.GetChildNodes().FindNode("tuple-def"));
			}
		}
		
		/// <summary>
		/// Frees whichever definition lists the item holds; the null-conditional calls skip a list
		/// that was never created.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FValueDef?.Free();
				FTupleValueDef?.Free();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Copies another item: the current lists are freed first, then each list present in the
		/// source is rebuilt as a new list object and filled by its Assign, and a list absent in
		/// the source ends up null here.
		/// </summary>
		public void Assign(TXbrlDbItem aSource)
		{
			FGroup = aSource.Group;
			FId = aSource.Id;
			object valueDef = FValueDef;
			// FreeAndNil clears only the local variable, so the field is then reset from it to
			// null.
			SysUtils.FreeAndNil(ref valueDef);
			FValueDef = valueDef as TXbrlValueDefinitionList;
			if (aSource.ValueDef != null)
			{
				FValueDef = new TXbrlValueDefinitionList(true);
				FValueDef.Assign(aSource.ValueDef);
			}
			object tupleValueDef = FTupleValueDef;
			SysUtils.FreeAndNil(ref tupleValueDef);
			FTupleValueDef = tupleValueDef as TXbrlTupleValueDefinitionList;
			if (aSource.TupleValueDef != null)
			{
				FTupleValueDef = new TXbrlTupleValueDefinitionList(true);
				FTupleValueDef.Assign(aSource.TupleValueDef);
			}
		}
		/// <summary>
		/// Writes the key as attributes and one child element, def or tuple-def, in the shape the
		/// XML constructor reads back.
		/// </summary>
		public void Save(IXMLNode aNode)
		{
			aNode.SetAttribute("group", FGroup);
			aNode.SetAttribute("id", FId);
			if (FValueDef != null)
			{
				FValueDef.Save(aNode.AddChild("def", -1));
			}
			else
			{
				FTupleValueDef.Save(aNode.AddChild("tuple-def", -1));
			}
		}
		
		[Browsable(false)]
		public string Group
		{
			get
			{
				return FGroup;
			}
		}
		
		[Browsable(false)]
		public string Id
		{
			get
			{
				return FId;
			}
		}
		
		[Browsable(false)]
		public TXbrlValueDefinitionList ValueDef
		{
			get
			{
				return FValueDef;
			}
		}
		
		[Browsable(false)]
		public TXbrlTupleValueDefinitionList TupleValueDef
		{
			get
			{
				return FTupleValueDef;
			}
		}
		
		/// <summary>
		/// Its only member, None, is what Load passes to select the XML-reading constructor.
		/// </summary>
		public enum TCreateOnLoadTag : byte { None = 0 }
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		/// <summary>
		/// ClassType and the members below forward to TObjectHelper, and the static ones cast Self
		/// first.
		/// </summary>
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			__na21253d601aa31a4612b438b Result = TObjectHelper.ClassType(this);
			return Result;
		}
		[TMethod(4)]
		
		public static string ClassName(cv Self)
		{
			return TObjectHelper.ClassName((__na21253d601aa31a4612b438b) Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(cv Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b) Self, Name);
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public static __na21253d601aa31a4612b438b ClassParent(cv Self)
		{
			__na21253d601aa31a4612b438b Result = TObjectHelper.ClassParent((__na21253d601aa31a4612b438b) Self);
			return Result;
		}
		
		[TMethod(4)]
		public static System.Type ClassInfo(cv Self)
		{
			System.Type Result = TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b) Self);
			return Result;
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(cv Self, __na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b) Self, AClass);
		}
		
		[TMethod(4)]
		public static MemberInfo MethodAddress(cv Self, [In] string AName)
		{
			MemberInfo Result = TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b) Self, AName);
			return Result;
		}
		
		[TMethod(4)]
		public static string MethodName(cv Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((__na21253d601aa31a4612b438b) Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			object Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Makes the XbrlDatabaseUnit unit class initialize before this type is first used.
		/// </summary>
		static TXbrlDbItem()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.XbrlDatabaseUnit).TypeHandle);
		}
	}

	[TUnitName("XbrlDatabaseUnit")]
	public partial class TXbrlDatabase : IDisposable
	{
		/// <summary>
		/// Load and Save both set this on the zip file before opening it, so Load can read archives
		/// written by Save.
		/// </summary>
		internal const string cPassword = "xbrl";
		/// <summary>
		/// Name of the archive entry that holds the XML.
		/// </summary>
		internal const string cDataFile = "data.xml";
		internal TSortedObjectList FList;

		
		protected internal bool Disposed_;
		/// <summary>
		/// Orders items by group, then by id, both through CompareText; for example, group Assets
		/// with id b against group assets with id A ties on the group and returns a positive value,
		/// because b sorts after A.
		/// </summary>
		internal int CompareEvent(object Obj1, object Obj2)
		{
			int result = SysUtils.CompareText((Obj1 as TXbrlDbItem).Group, (Obj2 as TXbrlDbItem).Group);
			if (result == 0)
			{
				result = SysUtils.CompareText((Obj1 as TXbrlDbItem).Id, (Obj2 as TXbrlDbItem).Id);
			}
			return result;
		}
		
		public TXbrlDatabase()
		{
			FList = new TSortedObjectList(new TCompareEvent(CompareEvent));
			// Items whose group and id compare equal under CompareEvent count as duplicates for
			// this setting.
			FList.Duplicates = TDuplicates.dupError;
		}
		
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FList.Free();
				Disposed_ = true;
			}
		}
		/// <summary>
		/// Replaces the contents with the items stored in the archive; the list is cleared first,
		/// so an archive without the data entry leaves the database empty.
		/// </summary>
		public void Load(string aFileName)
		{
			FList.Clear();
			IZipFile zipFile = TZipFileFactory.GetZipFile();
			try
			{
				zipFile.Password = cPassword;
				// The finally blocks close the archive and free the stream even when opening or
				// reading throws.
				zipFile.Open(aFileName, true);
				if (zipFile.EntryExists(cDataFile))
				{
					TMemoryStream stream = new TMemoryStream();
					try
					{
						zipFile.UnZip(stream, cDataFile);
						IXMLDocument document = new TXMLDocument((Component) null);
						document.LoadFromStream(stream, TXMLEncodingType.xetUnknown);
						// Every child of the document element becomes one item, whatever its tag;
						// Save writes them as item elements.
						IXMLNodeList nodes = document.GetDocumentElement().GetChildNodes();
						int count = nodes.GetCount();
						for (int i = 0; i < count; i++)
						{
							// Adding goes through the sorted list, so items end up in CompareEvent
							// order whatever their order in the file.
							FList.Add(new TXbrlDbItem(nodes.Get(i), TXbrlDbItem.TCreateOnLoadTag.None));
						}
					}
					finally
					{
						stream.Free();
					}
				}
			}
			finally
			{
				zipFile.Close();
			}
		}
		public void Save(string aFileName)
		{
			IXMLDocument document = new TXMLDocument((Component) null);
			document.SetActive(true);
			document.SetEncoding("ISO-8859-1");
			// The root is named DB, and each item is saved into its own item child in the list's
			// sorted order.
			document.AddChild("DB");
			for (int i = 0; i < FList.Count; i++)
			{
				((TXbrlDbItem) FList.get_Items(i)).Save(document.GetDocumentElement().AddChild("item", -1));
			}
			TMemoryStream stream = new TMemoryStream();
			try
			{
				document.SaveToStream(stream);
				IZipFile zipFile = TZipFileFactory.GetZipFile();
				try
				{
					zipFile.Password = cPassword;
					zipFile.Open(aFileName, false);
					// Deleting the existing entry first leaves a single data entry once the new
					// stream is zipped.
					if (zipFile.EntryExists(cDataFile))
					{
						zipFile.Delete(cDataFile);
					}
					zipFile.Zip(stream, cDataFile);
				}
				finally
				{
					zipFile.Close();
				}
			}
			finally
			{
				stream.Free();
			}
		}
		/// <summary>
		/// Returns the found item's own list, which that item frees in Dispose; null means either
		/// no such item or an item that holds only tuple definitions.
		/// </summary>
		public TXbrlValueDefinitionList GetXbrlDefinitions([In] string Group, [In] string Id)
		{
			TXbrlDbItem item = FindItem(Group, Id);
			if (item != null)
			{
				return item.ValueDef;
			}
			return null;
		}
		/// <summary>
		/// Uses the same lookup but returns the tuple list; the result is null when the item is
		/// missing or holds value definitions.
		/// </summary>
		public TXbrlTupleValueDefinitionList GetXbrlTupleDefinitions([In] string Group, [In] string Id)
		{
			TXbrlDbItem item = FindItem(Group, Id);
			if (item != null)
			{
				return item.TupleValueDef;
			}
			return null;
		}
		/// <summary>
		/// Adds each group name once per run of consecutive items with exactly the same group text;
		/// with sorted groups A, A, B it adds A and then B.
		/// </summary>
		public void AddGroups(TStrings aStrings)
		{
			// Because this starts empty, items whose group is an empty string never add an entry.
			string lastGroup = "";
			for (int i = 0; i < FList.Count; i++)
			{
				TXbrlDbItem item = (TXbrlDbItem) FList.get_Items(i);
				if (SysUtils.CompareStr(lastGroup, item.Group) != 0)
				{
					lastGroup = item.Group;
					aStrings.Add(lastGroup);
				}
			}
		}
		/// <summary>
		/// Scans every item, matches the group with SameText, and appends the tuple definitions of
		/// each matching item that has them.
		/// </summary>
		public void AddTuplesForGroup(string aGroup, TXbrlTupleValueDefinitionList aTupleDefs)
		{
			for (int i = 0; i < FList.Count; i++)
			{
				TXbrlDbItem item = (TXbrlDbItem) FList.get_Items(i);
				if (SysUtils.SameText(item.Group, aGroup) && item.TupleValueDef != null)
				{
					aTupleDefs.AddList(item.TupleValueDef);
				}
			}
		}
		/// <summary>
		/// Rebuilds the tree with one top-level node per group and one child per item, and relies
		/// on the sorted order to keep a group's items together.
		/// </summary>
		public void FillTreeView(TTreeView TreeView)
		{
			TTreeNode groupNode = null;
			// EndUpdate sits in the finally block, so BeginUpdate stays balanced even if adding
			// nodes throws.
			TreeView.Items.BeginUpdate();
			try
			{
				TreeView.Items.Clear();
				for (int i = 0; i < FList.Count; i++)
				{
					TXbrlDbItem item = (TXbrlDbItem) FList.get_Items(i);
					// A new group node starts whenever the group text differs from the current
					// node's text under the case-sensitive CompareStr.
					if (groupNode == null || SysUtils.CompareStr(item.Group, groupNode.Text) != 0)
					{
						groupNode = TreeView.Items.AddChild(null, item.Group);
					}
					TTreeNode itemNode = TreeView.Items.AddChild(groupNode, item.Id);
					// Data holds the item itself, so code that handles a node can cast it back to
					// TXbrlDbItem.
					itemNode.Data = item;
				}
			}
			finally
			{
				TreeView.Items.EndUpdate();
			}
		}
		/// <summary>
		/// The item keeps the caller's list object itself, not a copy, and frees it in its own
		/// Dispose.
		/// </summary>
		public void AddItem([In] string aGroup, [In] string aId, TXbrlValueDefinitionList aXbrlValueDefs)
		{
			TXbrlDbItem item = new TXbrlDbItem(aGroup, aId);
			item.FValueDef = aXbrlValueDefs;
			FList.Add(item);
		}
		public void AddItem([In] string aGroup, [In] string aId, TXbrlTupleValueDefinitionList aXbrlTupleValueDefs)
		{
			TXbrlDbItem item = new TXbrlDbItem(aGroup, aId);
			item.FTupleValueDef = aXbrlTupleValueDefs;
			FList.Add(item);
		}
		/// <summary>
		/// Searches with a temporary key that carries only a group and an id, which is all
		/// CompareEvent reads; the match ignores case, and the key is freed before the method
		/// returns.
		/// </summary>
		public TXbrlDbItem FindItem([In] string aGroup, [In] string aId)
		{
			TXbrlDbItem result;
			TXbrlDbItem key = new TXbrlDbItem(aGroup, aId);
			int index = 0;
			if (FList.Search(key, ref index))
			{
				result = (TXbrlDbItem) FList.get_Items(index);
			}
			else
			{
				result = null;
			}
			key.Free();
			return result;
		}
		public void DeleteItem([In] string aGroup, [In] string aId)
		{
			TXbrlDbItem item = FindItem(aGroup, aId);
			FList.Remove(item);
		}
		/// <summary>
		/// Calls the callback once per item in sorted order and passes aData through unchanged; the
		/// count is read before the loop, so the bounds do not follow changes the callback makes.
		/// </summary>
		public void IterateItems(TXbrlDatabaseIterateItems aCallback, object aData)
		{
			int count = FList.Count;
			for (int i = 0; i < count; i++)
			{
				aCallback((TXbrlDbItem) FList.get_Items(i), aData);
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public __na21253d601aa31a4612b438b ClassType()
		{
			__na21253d601aa31a4612b438b Result = TObjectHelper.ClassType(this);
			return Result;
		}
		[TMethod(4)]
		
		public static string ClassName(cw Self)
		{
			return TObjectHelper.ClassName((__na21253d601aa31a4612b438b) Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(cw Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((__na21253d601aa31a4612b438b) Self, Name);
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
		public static __na21253d601aa31a4612b438b ClassParent(cw Self)
		{
			__na21253d601aa31a4612b438b Result = TObjectHelper.ClassParent((__na21253d601aa31a4612b438b) Self);
			return Result;
		}
		
		[TMethod(4)]
		public static System.Type ClassInfo(cw Self)
		{
			System.Type Result = TObjectHelper.ClassInfo((__na21253d601aa31a4612b438b) Self);
			return Result;
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(cw Self, __na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom((__na21253d601aa31a4612b438b) Self, AClass);
		}
		
		[TMethod(4)]
		public static MemberInfo MethodAddress(cw Self, [In] string AName)
		{
			MemberInfo Result = TObjectHelper.MethodAddress((__na21253d601aa31a4612b438b) Self, AName);
			return Result;
		}
		
		[TMethod(4)]
		public static string MethodName(cw Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((__na21253d601aa31a4612b438b) Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			object Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TXbrlDatabase()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.XbrlDatabaseUnit).TypeHandle);
		}
	}
}
