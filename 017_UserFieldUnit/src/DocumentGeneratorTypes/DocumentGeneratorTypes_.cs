/*
 * Defines the cell content used when generating documents: an abstract cell item with XML Read and
 * Write, a text item, a section-marker item, and an ordered list that holds them.
 * TCellTextList.Write emits one "item" child per entry, tagged with a class attribute of "text" or
 * "section". TCellTextList.Read rebuilds the list from those children: it creates the matching
 * item type and lets the item read its own child nodes. Items store what CreateCopy returns for
 * each list passed in and free those objects in Dispose. TXMLPageBounds is a plain record of page
 * size and margins.
 */
using System;

namespace DocumentGeneratorTypes
{
  /// <summary>
  /// All six values are in centimetres, and the struct adds no checks or defaults, so a default
  /// instance has every size and margin at zero.
  /// </summary>
  [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
  [global::Borland.Delphi.TUnitNameAttribute("DocumentGeneratorTypes")]
  public struct TXMLPageBounds
  {
    public double PageWidthAsCM;
    public double PageHeightAsCM;
    public double LeftMarginAsCM;
    public double RightMarginAsCM;
    public double TopMarginAsCM;
    public double BottomMarginAsCM;
    static TXMLPageBounds()
    {
      // Makes sure the DocumentGeneratorTypes unit's class initializer has run before this type is
      // first used; each type in the file repeats this in its static constructor.
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DocumentGeneratorTypes.Units.DocumentGeneratorTypes).TypeHandle);
    }
  }

  /// <summary>
  /// Base for cell content; TCellTextList calls Write to save an item and Read on a freshly built
  /// item to load it back, so a subclass's Read must accept what its Write produces.
  /// </summary>
  [global::Borland.Delphi.TUnitNameAttribute("DocumentGeneratorTypes")]
  public abstract class TCellItem
  {
    public abstract void Read(global::Borland.Vcl.IXMLNode aNode);

    public abstract void Write(global::Borland.Vcl.IXMLNode aNode);

    /// <summary>
    /// Free, ClassType, FieldAddress and Dispatch forward to TObjectHelper with this instance,
    /// giving cells the same object helpers as TCellTextList.
    /// </summary>
    public void Free()
    {
      global::Borland.Delphi.TObjectHelper.Free(this);
    }

    public global::Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
    {
      return global::Borland.Delphi.TObjectHelper.ClassType(this);
    }

    public object FieldAddress([global::System.Runtime.InteropServices.InAttribute]string AName)
    {
      return global::Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    static TCellItem()
    {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DocumentGeneratorTypes.Units.DocumentGeneratorTypes).TypeHandle);
    }

    public TCellItem()
    {
    }
  }

  /// <summary>
  /// A cell holding a text string plus optional XBRL value definitions and XBRL data; either list
  /// may be null, and only the non-null ones are written.
  /// </summary>
  [global::Borland.Delphi.TUnitNameAttribute("DocumentGeneratorTypes")]
  public class TTextCellItem : TCellItem, System.IDisposable
  {
    internal string FText;
    /// <summary>
    /// Null when none was passed in or read; otherwise this item frees it in Dispose.
    /// </summary>
    internal global::XbrlValueDefinitionUnit.TXbrlValueDefinitionList FXbrlValueDefs;
    internal global::iXbrlDataUnit.TiXbrlData FiXbrlData;
    protected internal bool Disposed_;
    public TTextCellItem(string aText, global::XbrlValueDefinitionUnit.TXbrlValueDefinitionList aXbrlValueDefs, global::iXbrlDataUnit.TiXbrlData aiXbrlData)
    {
      FText = aText;
      if (aXbrlValueDefs != null)
      {
        // The item stores the object CreateCopy returns rather than aXbrlValueDefs itself, and
        // that stored object is the one Dispose later frees.
        FXbrlValueDefs = aXbrlValueDefs.CreateCopy() as global::XbrlValueDefinitionUnit.TXbrlValueDefinitionList;
      }
      if (aiXbrlData != null)
      {
        FiXbrlData = aiXbrlData.CreateCopy() as global::iXbrlDataUnit.TiXbrlData;
      }
    }

    public virtual void Dispose()
    {
      // The Disposed_ flag turns a second Dispose call into a no-op, so each list is freed at most
      // once.
      if (!Disposed_)
      {
        global::XbrlValueBaseUnit.TXbrlValueBaseList valueDefs = FXbrlValueDefs;
        if (valueDefs != null)
          valueDefs.Free();
        if (FiXbrlData != null)
          FiXbrlData.Free();
        Disposed_ = true;
      }
    }

    public override void Read(global::Borland.Vcl.IXMLNode aNode)
    {
      // Each child is found by name; a missing "text" node gives an empty string, while missing
      // "xbrl-valuedefs" or "xbrl-data" nodes leave those fields unchanged, which is null for
      // items built by TCellTextList.Read.
      global::Borland.Vcl.IXMLNode childNode = aNode.GetChildNodes().FindNode("text");
      if (childNode != null)
      {
        FText = childNode.GetText();
      }
      else
      {
        FText = "";
      }
      childNode = aNode.GetChildNodes().FindNode("xbrl-valuedefs");
      if (childNode != null)
      {
        FXbrlValueDefs = new global::XbrlValueDefinitionUnit.TXbrlValueDefinitionList(true);
        FXbrlValueDefs.Load(childNode);
      }
      childNode = aNode.GetChildNodes().FindNode("xbrl-data");
      if (childNode != null)
      {
        FiXbrlData = new global::iXbrlDataUnit.TiXbrlData();
        FiXbrlData.Load(childNode);
      }
    }

    public override void Write(global::Borland.Vcl.IXMLNode aNode)
    {
      // The "text" child is always written, even for an empty string, so Read finds it and
      // restores FText; for example, text "Total" with no XBRL lists produces one "text" child and
      // nothing else.
      aNode.AddChild("text", -1).SetNodeValue(FText);
      if (FXbrlValueDefs != null)
        FXbrlValueDefs.Save(aNode.AddChild("xbrl-valuedefs", -1));
      if (FiXbrlData != null)
        FiXbrlData.Save(aNode.AddChild("xbrl-data", -1));
    }

    /// <summary>
    /// The properties are read-only; the fields change only through the constructor or Read.
    /// </summary>
    [global::System.ComponentModel.Browsable(false)]
    public string Text
    {
      get
      {
        string result = FText;
        return result;
      }
    }

    [global::System.ComponentModel.Browsable(false)]
    public global::XbrlValueDefinitionUnit.TXbrlValueDefinitionList XbrlValueDefs
    {
      get
      {
        global::XbrlValueDefinitionUnit.TXbrlValueDefinitionList result = FXbrlValueDefs;
        return result;
      }
    }

    [global::System.ComponentModel.Browsable(false)]
    public global::iXbrlDataUnit.TiXbrlData iXbrlData
    {
      get
      {
        global::iXbrlDataUnit.TiXbrlData result = FiXbrlData;
        return result;
      }
    }

    static TTextCellItem()
    {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DocumentGeneratorTypes.Units.DocumentGeneratorTypes).TypeHandle);
    }
  }

  [global::Borland.Delphi.TUnitNameAttribute("DocumentGeneratorTypes")]
  public partial class TSectionCellItem : TCellItem, System.IDisposable
  {
    internal bool FStartSection;
    internal global::XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList FXbrlTupleValueDefs;
    internal global::XbrlValueDefinitionUnit.TXbrlValueDefinitionList FXbrlValueDefs;
    internal global::XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList FXbrlHiddenFieldDefs;
    internal global::iXbrlDataUnit.TiXbrlData FiXbrlData;
    protected internal bool Disposed_;
    /// <summary>
    /// Takes value definitions before tuple definitions; TCellTextList.AddSection takes them the
    /// other way round and reorders its arguments to match.
    /// </summary>
    public TSectionCellItem(bool aStartSection, global::XbrlValueDefinitionUnit.TXbrlValueDefinitionList aXbrlValueDefs, global::XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList aXbrlTupleValueDefs, global::XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList aXbrlHiddenFieldDefs, global::iXbrlDataUnit.TiXbrlData aiXbrlData)
    {
      FStartSection = aStartSection;
      if (aXbrlValueDefs != null)
      {
        FXbrlValueDefs = aXbrlValueDefs.CreateCopy() as global::XbrlValueDefinitionUnit.TXbrlValueDefinitionList;
      }
      if (aXbrlTupleValueDefs != null)
      {
        FXbrlTupleValueDefs = aXbrlTupleValueDefs.CreateCopy() as global::XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList;
      }
      if (aXbrlHiddenFieldDefs != null)
      {
        FXbrlHiddenFieldDefs = aXbrlHiddenFieldDefs.CreateCopy() as global::XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList;
      }
      if (aiXbrlData != null)
      {
        FiXbrlData = aiXbrlData.CreateCopy() as global::iXbrlDataUnit.TiXbrlData;
      }
    }

    public virtual void Dispose()
    {
      // Frees each non-null list once, guarded by Disposed_ like the text item.
      if (!Disposed_)
      {
        global::XbrlValueBaseUnit.TXbrlValueBaseList valueDefs = FXbrlValueDefs;
        if (valueDefs != null)
          valueDefs.Free();
        // The same TXbrlValueBaseList local is reused for the tuple list, since both definition
        // lists are assignable to that base type.
        valueDefs = FXbrlTupleValueDefs;
        if (valueDefs != null)
          valueDefs.Free();
        if (FXbrlHiddenFieldDefs != null)
          FXbrlHiddenFieldDefs.Free();
        if (FiXbrlData != null)
          FiXbrlData.Free();
        Disposed_ = true;
      }
    }

    public override void Write(global::Borland.Vcl.IXMLNode aNode)
    {
      // The start flag becomes a "start" attribute of "1" for true and "0" for false.
      aNode.SetAttribute("start", global::Borland.Vcl.Units.SysUtils.IntToStr(FStartSection ? 1 : 0));
      // Child nodes are written in the order tuple, value, hidden-field, data, and each one only
      // when its field is non-null.
      if (FXbrlTupleValueDefs != null)
        FXbrlTupleValueDefs.Save(aNode.AddChild("xbrl-tupledefs", -1));
      if (FXbrlValueDefs != null)
        FXbrlValueDefs.Save(aNode.AddChild("xbrl-valuedefs", -1));
      if (FXbrlHiddenFieldDefs != null)
        FXbrlHiddenFieldDefs.Save(aNode.AddChild("xbrl-hiddendefs", -1));
      if (FiXbrlData != null)
        FiXbrlData.Save(aNode.AddChild("xbrl-data", -1));
    }

    [global::System.ComponentModel.Browsable(false)]
    public bool StartSection
    {
      get
      {
        bool result = FStartSection;
        return result;
      }
    }

    [global::System.ComponentModel.Browsable(false)]
    public global::XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList XbrlTupleValueDefs
    {
      get
      {
        global::XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList result = FXbrlTupleValueDefs;
        return result;
      }
    }

    [global::System.ComponentModel.Browsable(false)]
    public global::XbrlValueDefinitionUnit.TXbrlValueDefinitionList XbrlValueDefs
    {
      get
      {
        global::XbrlValueDefinitionUnit.TXbrlValueDefinitionList result = FXbrlValueDefs;
        return result;
      }
    }

    [global::System.ComponentModel.Browsable(false)]
    public global::XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList XbrlHiddenFieldDefs
    {
      get
      {
        global::XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList result = FXbrlHiddenFieldDefs;
        return result;
      }
    }

    [global::System.ComponentModel.Browsable(false)]
    public global::iXbrlDataUnit.TiXbrlData iXbrlData
    {
      get
      {
        global::iXbrlDataUnit.TiXbrlData result = FiXbrlData;
        return result;
      }
    }

    static TSectionCellItem()
    {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DocumentGeneratorTypes.Units.DocumentGeneratorTypes).TypeHandle);
    }
  }

  [global::Borland.Delphi.TUnitNameAttribute("DocumentGeneratorTypes")]
  public class TCellTextList : System.IDisposable
  {
    /// <summary>
    /// Holds the cell items in insertion order; position i here matches the i-th "item" child
    /// written by Write.
    /// </summary>
    internal global::Borland.Vcl.TObjectList FList;
    protected internal bool Disposed_;
    internal int GetCount()
    {
      int result = FList.Count;
      return result;
    }

    /// <summary>
    /// The as-cast yields null for an entry that is not a TCellItem; an out-of-range Index is left
    /// to the underlying list to reject.
    /// </summary>
    internal TCellItem GetItems(int Index)
    {
      TCellItem result = FList[Index] as TCellItem;
      return result;
    }

    public TCellTextList()
    {
      FList = new global::Borland.Vcl.TObjectList();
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
    /// With the defaults, Add("x") appends a text cell with no XBRL lists.
    /// </summary>
    public void Add(string aText, global::XbrlValueDefinitionUnit.TXbrlValueDefinitionList aXbrlValueDefs = null, global::iXbrlDataUnit.TiXbrlData aiXbrlData = null)
    {
      FList.Add(new TTextCellItem(aText
                                  , aXbrlValueDefs
                                  , aiXbrlData));
    }

    /// <summary>
    /// The parameter order here (tuple defs, then value defs) differs from the TSectionCellItem
    /// constructor (value defs, then tuple defs); the call below swaps them back into place.
    /// </summary>
    public void AddSection(bool aStartSection, global::XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList aXbrlTupleValueDefs = null, global::XbrlValueDefinitionUnit.TXbrlValueDefinitionList aXbrlValueDefs = null, global::XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList aXbrlHiddenFieldDefs = null, global::iXbrlDataUnit.TiXbrlData aiXbrlData = null)
    {
      FList.Add(new TSectionCellItem(aStartSection
                                     , aXbrlValueDefs
                                     , aXbrlTupleValueDefs
                                     , aXbrlHiddenFieldDefs
                                     , aiXbrlData));
    }

    public void Read(global::Borland.Vcl.IXMLNode aNode)
    {
      // Clearing first makes Read replace the contents; if a child with an unknown class throws
      // partway, the list keeps only the items read before it.
      FList.Clear();
      int count = aNode.GetChildNodes().GetCount();
      for (int index = 0; index < count; index++)
      {
        // Children are read by index in document order, so the list order matches the XML order.
        global::Borland.Vcl.IXMLNode aChildNode = aNode.GetChildNodes().GetNode(index);
        string className = global::System.Convert.ToString(aChildNode.GetAttribute("class"));
        TCellItem aItem;
        // The class attribute selects the item type; for example class="section" gives a blank
        // section item with start false and null lists, which its own Read then fills. Any other
        // value throws an exception that names the class.
        if (className == "text")
        {
          aItem = new TTextCellItem("", null, null);
        }
        else if (className == "section")
        {
          aItem = new TSectionCellItem(false, null, null, null, null);
        }
        else
        {
          throw new global::System.Exception(string.Format("TCellTextList.Read: Undefined class {0}.", className));
        }
        // The item reads its node before it is added, so an exception inside Read keeps it out of
        // the list.
        aItem.Read(aChildNode);
        FList.Add(aItem);
      }
    }

    public void Write(global::Borland.Vcl.IXMLNode aNode)
    {
      // Appends to aNode without clearing it, so writing twice into the same node yields duplicate
      // "item" children.
      int count = Count;
      for (int index = 0; index < count; index++)
      {
        global::Borland.Vcl.IXMLNode aChildNode = aNode.AddChild("item", -1);
        // The class attribute written here is what Read dispatches on; an item of any other
        // TCellItem subclass throws after its "item" child has already been added.
        if (this[index] is TTextCellItem)
        {
          aChildNode.SetAttribute("class", "text");
        }
        else if (this[index] is TSectionCellItem)
        {
          aChildNode.SetAttribute("class", "section");
        }
        else
        {
          throw new global::System.Exception(string.Format("TCellTextList.Write: Unknown class {0}.", global::Borland.Delphi.TObjectHelper.ClassName(this[index].ClassType())));
        }
        this[index].Write(aChildNode);
      }
    }

    /// <summary>
    /// The indexer is exposed under the name Items and delegates to GetItems.
    /// </summary>
    [global::System.Runtime.CompilerServices.IndexerName("Items")]
    [global::System.ComponentModel.Browsable(false)]
    public TCellItem this[int Index]
    {
      get
      {
        TCellItem result = GetItems(Index);
        return result;
      }
    }

    [global::System.ComponentModel.Browsable(false)]
    public int Count
    {
      get
      {
        int result = GetCount();
        return result;
      }
    }

    public void Free()
    {
      global::Borland.Delphi.TObjectHelper.Free(this);
    }

    public global::Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
    {
      return global::Borland.Delphi.TObjectHelper.ClassType(this);
    }

    public object FieldAddress([global::System.Runtime.InteropServices.InAttribute]string AName)
    {
      return global::Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    static TCellTextList()
    {
      global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::DocumentGeneratorTypes.Units.DocumentGeneratorTypes).TypeHandle);
    }
  }

}
