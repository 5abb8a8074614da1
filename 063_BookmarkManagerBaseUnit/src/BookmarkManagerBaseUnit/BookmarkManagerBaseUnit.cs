/*
 * Defines the base type for bookmark actions and the base bookmark that owns a list of them. It
 * also writes bookmarks to, and reads them from, XML nodes. Write stores each action as "Id$$Data"
 * in one comma-separated node value. ReadActions splits that text again and asks
 * TBookmarkActionsFactory to rebuild each action from its Id, then restores its data with
 * SetDataStr. Table-cell bookmark names have the form "Row.Col_Id", with an "H" in front for
 * header cells. BuildBookmarkId produces them, and ParseBookmarkId and IsTableBookmarkId take them
 * apart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using PelviZo;
using WordProcessorViewOptionsUnit;
using BookmarkActionsFactoryUnit;

namespace BookmarkManagerBaseUnit
{
	public abstract partial class TBookmarkAction
	{
		
		public enum TBookmarkActionState : byte
		{
			basChecked = 0
		}
		
		/// <summary>
		/// The set form of TBookmarkActionState: element basChecked, with ordinal 0, is stored as
		/// bit value 1.
		/// </summary>
		[Serializable]
		[Flags]
		[TSetElementType(typeof(TBookmarkActionState))]
		public enum TBookmarkActionStates : byte
		{
			basChecked = 1
		}

		/// <summary>
		/// The id under which the action's class is registered in the factory. Write puts it before
		/// "$$" so that ReadActions can recreate the action.
		/// </summary>
		internal string FId;
		
		/// <summary>
		/// The bookmark that owns this action; GetNode delegates to it.
		/// </summary>
		protected internal TBookmarkBase FBookmark;
		
		/// <summary>
		/// Caption, state and shortcut are only read here through properties, so subclasses are
		/// expected to fill them.
		/// </summary>
		protected internal string FCaption;
		
		protected internal TBookmarkActionStates FState;
		
		protected internal TShortCut FShortCut;
		
		/// <summary>
		/// Called through the metaclass in TBookmarkActionsFactory.CreateAction with the registered
		/// id and the owning bookmark.
		/// </summary>
		public TBookmarkAction([In] string aId, TBookmarkBase aBookmark)
		{
			FId = aId;
			FBookmark = aBookmark;
		}
		
		// Führt die Action aus
		public abstract bool Execute(TMEPStorageUnit aStorageUnit, [In] string aBookmarkId);
		// Aktualisiert das Attribut (wir haben einen Block z.B. von einem Index aus die Datei lesen, dann müssen wir das aktullaisieren)
		
		public virtual void Update([In] string aBookmarkId)
		{
		}
		
		// Gibt zurück ob die ActionBadge angezeigt werden muss
		public virtual bool ShowBookmark(THideBookmarkActions HideBookmarkActions, bool ParagraphIsTableRowWithValues, bool InHeaderFooter)
		{
			// By default every action is shown, whatever the flags passed in.
			bool Result = true;
			return Result;
		}

		// Entfernt doppelte Elemente aus einer Liste
		public static void RemoveDuplicates(TObjectList aList)
		{
			// A non-owning copy is sorted so that equal actions become neighbours, while aList
			// keeps its own order.
			TObjectList tmpList = new TObjectList(false);
			tmpList.Assign(aList, TListAssignOp.laCopy, null);
			tmpList.Sort(Units.BookmarkManagerBaseUnit.CompareBookmarkAction);
			// Walks adjacent pairs from the end and removes the later one of each equal pair from
			// aList. For example, for the sorted list [X1, X2, X3], all equal, i=1 removes X3 and
			// i=0 removes X2, so X1 stays. With fewer than two items the loop does not run.
			for (int i = tmpList.Count - 2; i >= 0; i--)
			{
				if (Units.BookmarkManagerBaseUnit.CompareBookmarkAction(tmpList.get_Items(i + 1), tmpList.get_Items(i)) == 0)
				{
					aList.Remove(tmpList.get_Items(i + 1));
				}
			}
		}

		// Gibt die Serialisierten Daten der Instanzvariablen als zeichenkette zurück
		public virtual string GetDataStr()
		{
			// With no data, Write still emits "Id$$", and ReadActions then passes an empty string
			// to SetDataStr.
			string Result = "";
			return Result;
		}
		
		// Setzt die Werte der Instanzvariablen anhand einer serialisierten Zeichenkette
		public virtual void SetDataStr(string Value)
		{
		}
		
		// Gibt den betreffenden Xml-Node zurück
		public bool GetNode(out System.Object Node)
		{
			bool Result = false;
			Node = null;
			// Returns false without a call when no bookmark is set; otherwise the bookmark's own
			// GetNode decides the result.
			if (FBookmark == null || !FBookmark.GetNode(out Node))
			{
				Result = false;
			}
			else
			{
				Result = true;
			}
			
			return Result;
		}
		
		public string GetId()
		{
			string Result = FId;
			return Result;
		}
		
		[Browsable(false)]
		public string Caption
		{
			get
			{
				string Result = FCaption;
				return Result;
			}
		}
		
		[Browsable(false)]
		public TBookmarkActionStates State
		{
			get
			{
				TBookmarkActionStates Result = FState;
				return Result;
			}
		}
		
		[Browsable(false)]
		public TShortCut ShortCut
		{
			get
			{
				TShortCut Result = FShortCut;
				return Result;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: Borland.Delphi.TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(TMetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TMetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: Borland.Delphi.TAliasType(typeof(TClass))]
		public static TClass ClassParent(TMetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(TMetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TMetaClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TMetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TMetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TBookmarkAction()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BookmarkManagerBaseUnit.Units.BookmarkManagerBaseUnit).TypeHandle);
		}
	}
	
	public abstract partial class TBookmarkBase : IDisposable
	{
		
		/// <summary>
		/// The bookmark's own id; SetEndBookmark uses it as it is, and cell bookmark names carry it
		/// as their suffix.
		/// </summary>
		internal string FId;
		
		/// <summary>
		/// Created as an owning list, so ClearActions and Dispose also free the actions, and
		/// AddAction hands ownership to the bookmark.
		/// </summary>
		internal TObjectList FActions;
		
		internal string FNodeBookmarkId;
		
		public const string BOOKMARK_START_ELEMENT = "text:bookmark-start";
		
		public const string BOOKMARK_END_ELEMENT = "text:bookmark-end";
		
		public const string BOOKMARK_NAME_ATTR = "text:name";

		/// <summary>
		/// Ensures that the action list is freed only once, even if Dispose is called repeatedly.
		/// </summary>
		protected internal bool Disposed_;
		
		public abstract bool GetNode(out System.Object Node);
		
		internal TBookmarkAction GetAction(int Index)
		{
			TBookmarkAction Result = (TBookmarkAction)FActions.get_Items(Index);
			return Result;
		}
		
		internal int GetActionCount()
		{
			int Result = FActions.Count;
			return Result;
		}
		
		internal string BuildBookmarkId(int Row, int Col, bool Header)
		{
			string Result = default(string);
			if (Header)
			{
				// For example, Row 3, Col 4 and Id "Abc" give "H3.4_Abc" for a header cell and
				// "3.4_Abc" otherwise.
				Result = SysUtils.Format("H%d.%d_%s", new object[]{Row, Col, Id});
			}
			else
			{
				Result = SysUtils.Format("%d.%d_%s", new object[]{Row, Col, Id});
			}
			return Result;
		}
		
		public TBookmarkBase([In] string aId, [In] string aNodeBookmarkId)
		{
			FId = aId;
			FActions = new TObjectList(true);
			FNodeBookmarkId = aNodeBookmarkId;
		}
		
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// Frees the owning list, and with it every action still held.
				FActions.Free();
				Disposed_ = true;
			}
		}

		// Fügt eine AAction zur Bookmark hinzu 
		public void AddAction(TBookmarkAction BookmarkAction)
		{
			FActions.Add(BookmarkAction);
		}
		
		// Entfernt alle Actions der Bookmark
		public void ClearActions()
		{
			FActions.Clear();         
		}

		// Fügt einen bookmark-ende-tag am ende eines knotens an
		public void SetEndBookmark([In] IXMLNode Node)
		{
			IXMLNode endElement;
			
			// endElement Bookmark-ende-Element
			endElement = Node.AddChild(BOOKMARK_END_ELEMENT, "", false, -1);
			// The end marker is appended as the last child and named with the plain FId, not with
			// a cell name.
			endElement.SetAttribute(BOOKMARK_NAME_ATTR, FId);
		}

		// Setzt allgemeine Attribute der Bookmarks in den Knoten im XMLEditor - Aufbau: <bookmark id="code">variablen</bookmark>
		public void Write([In] IXMLNode Node)
		{
			// For example, action "A" with data "x" and action "B" with no data are written as the
			// node value "A$$x,B$$".
			Node.SetAttribute("id", Id);
			TBookmarkAction BookmarkAction;
			int i = 0;
			TStringList strList = new TStringList();
			try
			{
				strList.StrictDelimiter = true;
				for (i = 0; i <= ActionCount - 1; i++)
				{
					BookmarkAction = this[i];
					strList.Add(BookmarkAction.GetId() + "$$" + BookmarkAction.GetDataStr());
				}
				// CommaText joins the entries with commas and quotes those that need it, so
				// ReadActions can split them back apart.
				Node.SetNodeValue(strList.CommaText);
			}
			finally
			{
				strList.Free();
			}
		}
		
		// Ließt die Actions aus dem Dokument aus
		// Parsed aus der als Trennzeichen verwendeten "$$" die ID der  Aktionen und die dazugehörigen Daten
		public void ReadActions([In] IXMLNode BookmarkElement)
		{
			int p = 0;
			int i = 0;
			TStringList strList = new TStringList();
			try
			{
				// With StrictDelimiter, only commas separate entries and spaces stay inside them;
				// it must be set before CommaText is assigned.
				strList.StrictDelimiter = true;
				strList.CommaText = BookmarkElement.GetText();
				for (i = 0; i <= strList.Count - 1; i++)
				{
					TBookmarkAction BookmarkAction = default(TBookmarkAction);
					string line = strList.get_Strings(i);
					// Pos is 1-based. For "A$$x", p is 2, the id is "A" and the data starts at the
					// fourth character, so it is "x". Entries without "$$" are skipped.
					p = Borland.Delphi.Units.System.Pos("$$", line);
					if (p > 0)
					{
						BookmarkAction = TBookmarkActionsFactory.CreateAction(line.Substring(1-1, p - 1), this);
						// Ids that the factory does not know produce null and are dropped
						// silently, without an error.
						if (BookmarkAction != null)
						{
							BookmarkAction.SetDataStr(line.Substring(p + 2 -1));
							AddAction(BookmarkAction);
						}
					}
				}
			}
			finally
			{
				strList.Free();
			}
		}

		// Setzt ein Start Bookmark am Anfang des Knote in den Tabellen des Dokuments
		// Aufbau: <text:bookmark-start text:name="1.1_SV_Owner_020"/>
		public void SetCellStartBookmark(int Row, int Col, bool Header, [In] IXMLNode Node, bool InsertAsFirstChild = false)
		{
			IXMLNode startElement;
			
			if (InsertAsFirstChild)
			{
				// Index 0 puts the start marker before the node's existing children; -1 appends it
				// after them.
				startElement = Node.AddChild(BOOKMARK_START_ELEMENT, "", false, 0);
			}
			else
			{
				startElement = Node.AddChild(BOOKMARK_START_ELEMENT, "", false, -1);
			}
			startElement.SetAttribute(BOOKMARK_NAME_ATTR, BuildBookmarkId(Row, Col, Header));
		}
		
		// Setzt ein End Bookmark am Ende des Knote in den Tabellen des Dokuments
		// Aufbau: <text:bookmark-end text:name="1.1_SV_Owner_020"/>
		public void SetCellEndBookmark(int Row, int Col, bool Header, [In] IXMLNode Node)
		{
			IXMLNode endElement;
			endElement = Node.AddChild(BOOKMARK_END_ELEMENT, "", false, -1);
			endElement.SetAttribute(BOOKMARK_NAME_ATTR, BuildBookmarkId(Row, Col, Header));
		}
		
		// Parsed aus der ID die Zeilen-ID und die Spalten-ID
		public static bool ParseBookmarkId([In] string Id, out int Row, out int Col, out bool Header)
		{
			bool Result = false;
			Row = 0;
			Col = 0;
			Header = false;
			// For "H3.4_Abc", the first "_" is at position 5. The leading 'H' marks a header, s
			// becomes "3.4", Row is 3 and Col is 4. Without "_", the method returns false and all
			// outputs stay 0 or false.
			int i = Borland.Delphi.Units.System.Pos("_", Id);
			Result = i != 0;
			if (Result)
			{
				Header = Id[1-1] == 'H';
				string s;
				if (Header)
				{
					s = Id.Substring(2-1, i - 2);
				}
				else
				{
					s = Id.Substring(1-1, i - 1);
				}
				
				i = Borland.Delphi.Units.System.Pos(".", s);
				// The text before "_" must be in the form "int.int"; anything else makes StrToInt
				// raise instead of returning false.
				Row = SysUtils.StrToInt(s.Substring(1-1, i - 1));
				Col = SysUtils.StrToInt(s.Substring(i + 1 -1));
			}
			return Result;
		}
		
		// Parsed aus der ID die Tabellen-ID
		public static bool IsTableBookmarkId([In] string Id, out string BookmarkId)
		{
			bool Result = false;
			BookmarkId = "";
			int i = Borland.Delphi.Units.System.Pos("_", Id);
			Result = i != 0;
			if (Result)
			{
				// Only the first "_" splits the name, so "1.1_SV_Owner_020" yields "SV_Owner_020".
				// Any id that contains "_" counts as a table id.
				BookmarkId = Id.Substring(i + 1 -1);
			}
			
			return Result;
		}
		
		// Index für ein verschachteltes Mappen bis zu den Bookmarks
		[Browsable(false)]
		[IndexerName("Actions")]
		public TBookmarkAction this[int Index] => GetAction(Index);

		[Browsable(false)]
		public string Id
		{
			get
			{
				string Result = FId;
				return Result;
			}
		}
		
		[Browsable(false)]
		public int ActionCount
		{
			get
			{
				int Result = GetActionCount();
				return Result;
			}
		}
		
		[Browsable(false)]
		public string NodeBookmarkId
		{
			get
			{
				string Result = FNodeBookmarkId;
				return Result;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: Borland.Delphi.TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(TMetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TMetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: Borland.Delphi.TAliasType(typeof(TClass))]
		public static TClass ClassParent(TMetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(TMetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TMetaClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TMetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TMetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the unit's class constructor to run before any member of this type is used.
		/// </summary>
		static TBookmarkBase()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BookmarkManagerBaseUnit.Units.BookmarkManagerBaseUnit).TypeHandle);
		}
	}
}
