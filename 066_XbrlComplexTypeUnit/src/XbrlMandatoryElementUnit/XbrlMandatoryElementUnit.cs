/*
 * Keeps a list of mandatory elements, each pairing a value definition with an optional default
 * value, and round-trips them through XML. Load reads every child named "item" and builds one
 * TXbrlMandatoryElement from it. Save writes one "item" child per entry, and each entry writes a
 * "def" child, plus a "value" child only when its default compares unequal to the empty string.
 * The list owns its TObjectList and each element owns its value definition, and both are freed in
 * Dispose.
 */
namespace XbrlMandatoryElementUnit
{
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[TUnitName("XbrlMandatoryElementUnit")]
public partial class TXbrlMandatoryElementList : System.IDisposable
{
    #region Declarations
    /// <summary>
    /// Holds the entries in insertion order. Load, Add and Delete are the shown members that change
    /// it.
    /// </summary>
    internal TObjectList FList;

    protected internal bool Disposed_ = false;
    #endregion
    #region Property accessors
    internal int GetCount()
    {
        int Result = FList.Count;
        return Result;
    }

    internal TXbrlMandatoryElement GetItems(int Index)
    {
        // Valid indexes run from 0 to Count - 1, and the stored object is cast back to
        // TXbrlMandatoryElement.
        TXbrlMandatoryElement Result = (TXbrlMandatoryElement)FList.get_Items(Index);
        return Result;
    }

    #endregion
    #region Constructors and destructors
    public TXbrlMandatoryElementList()
    {
        FList = new TObjectList();
    }

    /// <summary>
    /// Frees the underlying list once, and Disposed_ turns any later call into a no-op.
    /// </summary>
    public virtual void Dispose()
    {
        if (!Disposed_)
        {
            FList.Free();
            Disposed_ = true;
        }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Appends to the existing entries rather than replacing them, so loading twice into the same
    /// list duplicates every item. Children with any other name are skipped.
    /// </summary>
    public void Load(IXMLNode aNode)
    {
        // The child count is read once before the loop, and children are then fetched by position
        // on each pass.
        int aCount = aNode.GetChildNodes().GetCount();
        for (int aIndex = 0; aIndex < aCount; aIndex++)
        {
            IXMLNode aSubNode = aNode.GetChildNodes().Get(aIndex);
            // Matches on the full node name, so a prefixed element such as p:item is not picked
            // up.
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aSubNode.GetNodeName(), "item") == 0)
            {
                FList.Add(new TXbrlMandatoryElement(aSubNode));
            }
        }
    }

    /// <summary>
    /// Adds a new item child per entry, in list order, and leaves any existing children of aNode in
    /// place. Saving twice into the same node therefore doubles the items.
    /// </summary>
    public void Save(IXMLNode aNode)
    {
        int aCount = Count;
        for (int aIndex = 0; aIndex < aCount; aIndex++)
        {
            // Each entry fills its own item child in the layout that the CreateOnLoad constructor
            // reads back.
            this[aIndex].Save(aNode.AddChild("item", -1));
        }
    }

    /// <summary>
    /// The definition is cast to TXbrlValueDefinition, so passing any other TXbrlValueBase
    /// descendant throws InvalidCastException. If no default is given it is the empty string, which
    /// Save leaves out.
    /// </summary>
    public void Add(XbrlValueBaseUnit.TXbrlValueBase aValueDefinition, string aDefaultValue = "")
    {
        FList.Add(new TXbrlMandatoryElement((XbrlValueDefinitionUnit.TXbrlValueDefinition)aValueDefinition, aDefaultValue));
    }

    /// <summary>
    /// Removes the entry at aIndex. Valid indexes run from 0 to Count - 1.
    /// </summary>
    public void Delete(int aIndex)
    {
        FList.Delete(aIndex);
    }

    [IndexerName("Items")]
    [Browsable(false)]
    public TXbrlMandatoryElement this[int Index]
    {
        get
        {
            TXbrlMandatoryElement Result = GetItems(Index);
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
    public static string ClassName(TXbrlMandatoryElementListClass Self)
    {
        string Result = TObjectHelper.ClassName(Self);
        return Result;
    }

    [TMethod(4u)]
    public static bool ClassNameIs(TXbrlMandatoryElementListClass Self, [In] string Name)
    {
        bool Result = TObjectHelper.ClassNameIs(Self, Name);
        return Result;
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public static __na21253d601aa31a4612b438b ClassParent(TXbrlMandatoryElementListClass Self)
    {
        __na21253d601aa31a4612b438b Result = TObjectHelper.ClassParent(Self);
        return Result;
    }

    [TMethod(4u)]
    public static Type ClassInfo(TXbrlMandatoryElementListClass Self)
    {
        Type Result = TObjectHelper.ClassInfo(Self);
        return Result;
    }

    [TMethod(4u)]
    public static bool InheritsFrom(TXbrlMandatoryElementListClass Self, __na21253d601aa31a4612b438b AClass)
    {
        bool Result = TObjectHelper.InheritsFrom(Self, AClass);
        return Result;
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(TXbrlMandatoryElementListClass Self, [In] string AName)
    {
        MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
        return Result;
    }

    [TMethod(4u)]
    public static string MethodName(TXbrlMandatoryElementListClass Self, MemberInfo ACode)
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
    static TXbrlMandatoryElementList()
    {
        RuntimeHelpers.RunClassConstructor(typeof(XbrlMandatoryElementUnit.Units.XbrlMandatoryElementUnit).TypeHandle);
    }

}

[TUnitName("XbrlMandatoryElementUnit")]
public partial class TXbrlMandatoryElement : System.IDisposable
{
    #region Declarations
    /// <summary>
    /// Its only value is Default, and the load constructor never reads the marker parameter.
    /// </summary>
    public enum TCreateOnLoadMarker : byte
    {
        Default = 0
    }

    /// <summary>
    /// Owned by this element and freed in Dispose, including a definition the caller passed to the
    /// first constructor.
    /// </summary>
    internal XbrlValueBaseUnit.TXbrlValueBase FValueDefinition;
    /// <summary>
    /// Stays null when the element is loaded from a node without a value child. Otherwise it holds
    /// that child's text or the string the caller supplied.
    /// </summary>
    internal string FDefaultValue;

    protected internal bool Disposed_ = false;
    #endregion
    #region Constructors and destructors
    /// <summary>
    /// Takes ownership of aValueDefinition. The element frees it in Dispose, so the caller must not
    /// free it separately.
    /// </summary>
    public TXbrlMandatoryElement(XbrlValueBaseUnit.TXbrlValueBase aValueDefinition, string aDefaultValue)
    {
        FValueDefinition = aValueDefinition;
        FDefaultValue = aDefaultValue;
    }

    [TIdentifier("CreateOnLoad")]
    public TXbrlMandatoryElement(IXMLNode aNode, [In] TCreateOnLoadMarker aMarker = TCreateOnLoadMarker.Default)
    {
        // The def child is fetched with GetNode. The value child is looked up with FindNode and
        // may be absent, which the null check handles.
        FValueDefinition = new XbrlValueDefinitionUnit.TXbrlValueDefinition(aNode.GetChildNodes().GetNode("def"));
        IXMLNode DefaultValueNode = aNode.GetChildNodes().FindNode("value");
        if (DefaultValueNode != null)
        {
            FDefaultValue = DefaultValueNode.GetText();
        }
    }

    public virtual void Dispose()
    {
        if (!Disposed_)
        {
            FValueDefinition.Free();
            Disposed_ = true;
        }
    }
    #endregion
    #region Methods
    /// <summary>
    /// Writes the definition into a new def child, then adds a value child only when the default
    /// compares unequal to the empty string. For example, a DefaultValue of "0" produces
    /// &lt;value&gt;0&lt;/value&gt;.
    /// </summary>
    public void Save(IXMLNode aNode)
    {
        FValueDefinition.Save(aNode.AddChild("def", -1));
        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FDefaultValue, "") != 0)
        {
            // The default is written as the node value of the new child, which the load
            // constructor reads back with GetText.
            aNode.AddChild("value", -1).SetNodeValue((object)FDefaultValue);
        }
    }

    [Browsable(false)]
    public XbrlValueBaseUnit.TXbrlValueBase ValueDefinition
    {
        get
        {
            XbrlValueBaseUnit.TXbrlValueBase Result = FValueDefinition;
            return Result;
        }
    }

    [Browsable(false)]
    public string DefaultValue
    {
        get
        {
            string Result = FDefaultValue;
            return Result;
        }
        // A value set here is written by the next Save.
        set
        {
            FDefaultValue = value;
        }
    }
    #endregion
    #region Calls to inherited methods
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
    public static string ClassName(TXbrlMandatoryElementClass Self)
    {
        string Result = TObjectHelper.ClassName(Self);
        return Result;
    }

    [TMethod(4u)]
    public static bool ClassNameIs(TXbrlMandatoryElementClass Self, [In] string Name)
    {
        bool Result = TObjectHelper.ClassNameIs(Self, Name);
        return Result;
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
    public static __na21253d601aa31a4612b438b ClassParent(TXbrlMandatoryElementClass Self)
    {
        __na21253d601aa31a4612b438b Result = TObjectHelper.ClassParent(Self);
        return Result;
    }

    [TMethod(4u)]
    public static Type ClassInfo(TXbrlMandatoryElementClass Self)
    {
        Type Result = TObjectHelper.ClassInfo(Self);
        return Result;
    }

    [TMethod(4u)]
    public static bool InheritsFrom(TXbrlMandatoryElementClass Self, __na21253d601aa31a4612b438b AClass)
    {
        bool Result = TObjectHelper.InheritsFrom(Self, AClass);
        return Result;
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(TXbrlMandatoryElementClass Self, [In] string AName)
    {
        MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
        return Result;
    }

    [TMethod(4u)]
    public static string MethodName(TXbrlMandatoryElementClass Self, MemberInfo ACode)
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
    /// Forces the XbrlMandatoryElementUnit unit class constructor to run before this type is first
    /// used.
    /// </summary>
    static TXbrlMandatoryElement()
    {
        RuntimeHelpers.RunClassConstructor(typeof(XbrlMandatoryElementUnit.Units.XbrlMandatoryElementUnit).TypeHandle);
    }

}
}
