/*
 * Builds an in-memory tree from the children of a sequence XML node. Each child named "choice"
 * becomes a TSequenceChoice, each child named "element" becomes a TSequenceElement, and any other
 * name stops loading with an exception. TSequenceList keeps the items in a TObjectList and exposes
 * them by index and count. TSequenceChoice owns its own TSequenceList and fills it by calling
 * LoadSequence on the choice node, so nested choices produce nested lists. Each type's static
 * constructor first forces the XbrlComplexTypeUnit unit class to initialise.
 */
namespace XbrlComplexTypeUnit
{
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[TUnitName("XbrlComplexTypeUnit")]
public partial class TSequenceList : System.IDisposable
{
    #region Declarations
    /// <summary>
    /// Holds the items in document order. Add is the only shown member that inserts into it, so the
    /// cast in GetItem holds for everything it adds.
    /// </summary>
    internal TObjectList FList;

    /// <summary>
    /// Set once the list has been released, so a second Dispose call does nothing.
    /// </summary>
    protected internal bool Disposed_ = false;
    #endregion
    #region Property accessors
    internal int GetCount()
    {
        int Result = FList.Count;
        return Result;
    }

    internal TSequenceItem GetItem(int Index)
    {
        // Valid indexes run from 0 to Count - 1. The stored object is cast back to TSequenceItem,
        // and anything else placed in FList would throw InvalidCastException here.
        TSequenceItem Result = (TSequenceItem)FList.get_Items(Index);
        return Result;
    }

    #endregion
    #region Constructors and destructors
    public TSequenceList()
    {
        FList = new TObjectList();
    }

    public virtual void Dispose()
    {
        if (!Disposed_)
        {
            // The field is copied into an object local because the release call takes its argument
            // by ref as object. The value left in the local is cast back, so FList holds whatever
            // the call leaves behind.
            object RPV = FList;
            SysUtils.FreeAndNil(ref RPV);
            FList = RPV as TObjectList;
            Disposed_ = true;
        }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Walks the direct children of SequenceNode in order, from First through NextSibling, and
    /// appends one item per child. The null check skips the loop when there is no first child, so
    /// an empty node adds nothing. Items added before an unexpected child stay in the list when the
    /// exception is thrown.
    /// </summary>
    public void LoadSequence(IXMLNode SequenceNode)
    {
        TSequenceItem SeqItem;
        IXMLNode XMLNode = SequenceNode.GetChildNodes().First();
        if (XMLNode != null)
        {
            do
            {
                // The test uses the local name, so a prefixed child such as <xs:choice> still
                // matches. That child yields a TSequenceChoice whose own children are then loaded
                // recursively.
                if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(XMLNode.GetLocalName(), "choice") == 0)
                {
                    SeqItem = new TSequenceChoice();
                }
                else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(XMLNode.GetLocalName(), "element") == 0)
                {
                    SeqItem = new TSequenceElement();
                }
                else
                {
                    // A child that is neither choice nor element stops the whole load, and the
                    // message quotes the full node name, prefix included.
                    throw new Exception(String.Concat("TXbrlComplexType.LoadSequence: Unexpected element:\"", XMLNode.GetNodeName(), "\""));
                }
                // Load runs before Add, so an item whose own loading throws is never put into the
                // list.
                SeqItem.Load(XMLNode);
                Add(SeqItem);
                XMLNode = XMLNode.NextSibling();
            }
            while (XMLNode != null);
        }
    }

    /// <summary>
    /// Appends with no check for null or duplicates.
    /// </summary>
    public void Add(TSequenceItem SequenceItem)
    {
        this.FList.Add(SequenceItem);
    }

    [IndexerName("Items")]
    [Browsable(false)]
    public TSequenceItem this[int Index]
    {
        get
        {
            TSequenceItem Result = GetItem(Index);
            return Result;
        }
    }

    [Browsable(false)]
    public int Count
    {
        get
        {
            int Result = GetCount();
            return Result;
        }
    }
    #endregion
    #region Calls to inherited methods
    /// <summary>
    /// Free and the class-level members below forward to TObjectHelper, passing either this
    /// instance or the supplied Self.
    /// </summary>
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

    [TMethod(4u)]
    public static string ClassName(TSequenceListClass Self)
    {
        string Result = TObjectHelper.ClassName(Self);
        return Result;
    }

    [TMethod(4u)]
    public static bool ClassNameIs(TSequenceListClass Self, [In] string Name)
    {
        bool Result = TObjectHelper.ClassNameIs(Self, Name);
        return Result;
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public static __na21253d601aa31a4612b438b ClassParent(TSequenceListClass Self)
    {
        __na21253d601aa31a4612b438b Result = TObjectHelper.ClassParent(Self);
        return Result;
    }

    [TMethod(4u)]
    public static Type ClassInfo(TSequenceListClass Self)
    {
        Type Result = TObjectHelper.ClassInfo(Self);
        return Result;
    }

    [TMethod(4u)]
    public static bool InheritsFrom(TSequenceListClass Self, __na21253d601aa31a4612b438b AClass)
    {
        bool Result = TObjectHelper.InheritsFrom(Self, AClass);
        return Result;
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(TSequenceListClass Self, [In] string AName)
    {
        MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
        return Result;
    }

    [TMethod(4u)]
    public static string MethodName(TSequenceListClass Self, MemberInfo ACode)
    {
        string Result = TObjectHelper.MethodName(Self, ACode);
        return Result;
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
    #endregion
    /// <summary>
    /// Runs the XbrlComplexTypeUnit unit class constructor before any TSequenceList member is used,
    /// so unit-level initialisation happens first.
    /// </summary>
    static TSequenceList()
    {
        RuntimeHelpers.RunClassConstructor(typeof(XbrlComplexTypeUnit.Units.XbrlComplexTypeUnit).TypeHandle);
    }

}

[TUnitName("XbrlComplexTypeUnit")]
public abstract partial class TSequenceItem
{
    public TSequenceItem()
    {
    }

    /// <summary>
    /// Each subclass reads its own content from the node it is given. LoadSequence calls this
    /// before adding the item.
    /// </summary>
    public abstract void Load(IXMLNode SequenceNode);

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

    [TMethod(4u)]
    public static string ClassName(TSequenceItemClass Self)
    {
        string Result = TObjectHelper.ClassName(Self);
        return Result;
    }

    [TMethod(4u)]
    public static bool ClassNameIs(TSequenceItemClass Self, [In] string Name)
    {
        bool Result = TObjectHelper.ClassNameIs(Self, Name);
        return Result;
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public static __na21253d601aa31a4612b438b ClassParent(TSequenceItemClass Self)
    {
        __na21253d601aa31a4612b438b Result = TObjectHelper.ClassParent(Self);
        return Result;
    }

    [TMethod(4u)]
    public static Type ClassInfo(TSequenceItemClass Self)
    {
        Type Result = TObjectHelper.ClassInfo(Self);
        return Result;
    }

    [TMethod(4u)]
    public static bool InheritsFrom(TSequenceItemClass Self, __na21253d601aa31a4612b438b AClass)
    {
        bool Result = TObjectHelper.InheritsFrom(Self, AClass);
        return Result;
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(TSequenceItemClass Self, [In] string AName)
    {
        MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
        return Result;
    }

    [TMethod(4u)]
    public static string MethodName(TSequenceItemClass Self, MemberInfo ACode)
    {
        string Result = TObjectHelper.MethodName(Self, ACode);
        return Result;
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
    static TSequenceItem()
    {
        RuntimeHelpers.RunClassConstructor(typeof(XbrlComplexTypeUnit.Units.XbrlComplexTypeUnit).TypeHandle);
    }

}

[TUnitName("XbrlComplexTypeUnit")]
public partial class TSequenceChoice : XbrlComplexTypeUnit.TSequenceItem, System.IDisposable
{
    #region Declarations
    /// <summary>
    /// Holds the alternatives of the choice, loaded from the choice node's children. This item owns
    /// the list and frees it in Dispose.
    /// </summary>
    internal TSequenceList FChoiceList;

    protected internal bool Disposed_ = false;
    #endregion
    #region Constructors and destructors
    public TSequenceChoice()
    {
        FChoiceList = new TSequenceList();
    }

    public virtual void Dispose()
    {
        if (!Disposed_)
        {
            FChoiceList.Free();
            Disposed_ = true;
        }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Delegates to the nested list, so every child of a choice node must itself be a choice or an
    /// element, or loading throws.
    /// </summary>
    public override void Load(IXMLNode SequenceNode)
    {
        FChoiceList.LoadSequence(SequenceNode);
    }

    /// <summary>
    /// Returns the owned list itself rather than a copy. Callers must not free it, because Dispose
    /// frees it.
    /// </summary>
    [Browsable(false)]
    public TSequenceList ChoiceList
    {
        get
        {
            TSequenceList Result = FChoiceList;
            return Result;
        }
    }
    #endregion
    static TSequenceChoice()
    {
        RuntimeHelpers.RunClassConstructor(typeof(XbrlComplexTypeUnit.Units.XbrlComplexTypeUnit).TypeHandle);
    }

}
}
