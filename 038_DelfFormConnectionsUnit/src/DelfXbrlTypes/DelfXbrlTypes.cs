/*
 * Keeps named groups of XBRL value definitions and tuple value definitions, each group an id
 * paired with a definitions list, and moves them between memory, a binary stream and a bracketed
 * text form. Each list class holds its groups in a TObjectList and hands per-group work to its
 * group class. Write emits a 4-byte count and then each group, and each group emits its id string,
 * a 4-byte byte length and that many bytes of XML saved under a root element. Read reverses this
 * in the same order, and Assign copies a whole list by writing it to a memory stream and reading
 * it back. GetAsDelfValue renders each group as a quoted id and its escaped, single-line XML,
 * joined inside square brackets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace DelfXbrlTypes
{
    /// <summary>
    /// One named group: an id string plus a list of value definitions that the group creates in its
    /// constructor and frees in Dispose.
    /// </summary>
    [TUnitName("DelfXbrlTypes")]
    public class TDelfXbrlValueDefinition : System.IDisposable
    {
        /// <summary>
        /// Group id, set by the list's Add and ChangeId or by Read, and matched ordinally by the
        /// list's Find.
        /// </summary>
        internal string FId;
        internal XbrlValueDefinitionUnit.TXbrlValueDefinitionList FValueDefs;
        /// <summary>
        /// Guards Dispose so that a second call does not free the definitions list again.
        /// </summary>
        protected internal bool Disposed_ = false;
        
        public TDelfXbrlValueDefinition()
        {
            // Every group starts with an empty definitions list, so Save, Load and Clear below
            // never see null.
            FValueDefs = new XbrlValueDefinitionUnit.TXbrlValueDefinitionList(true);
        }
        
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FValueDefs.Free();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Returns the group as ("id", "xml"). The definitions are saved under a fresh root
        /// element, the XML text is flattened by removing CRLF pairs, and every double quote is
        /// escaped with a backslash so it cannot end the quoted field. For id A whose XML is
        /// &lt;root x="1"/&gt;, the result is ("A", "&lt;root x=\"1\"/&gt;"). Only the XML is
        /// escaped; the id is inserted as it stands.
        /// </summary>
        public string GetAsDelfValue() 
        {
            string Result = default(string);
            Borland.Vcl.IXMLDocument XmlDoc = new Borland.Vcl.TXMLDocument((Component) null);
            string XmlStr = default(string);
            
            // The document has to be active before AddChild can create the root element that Save
            // writes into.
            XmlDoc.SetActive(true);
            XmlDoc.SetEncoding("ISO-8859-1");
            XmlDoc.AddChild("root");
            ((XbrlValueBaseUnit.TXbrlValueBaseList) (FValueDefs)).Save(XmlDoc.GetDocumentElement());
            XmlDoc.SaveToXML(ref XmlStr);
            XmlStr = Borland.Vcl.Units.StrUtils.ReplaceStr(XmlStr, "\r\n", "");
            XmlStr = Borland.Vcl.Units.StrUtils.ReplaceStr(XmlStr, "\"", "\\\"");
            Result = Borland.Vcl.Units.SysUtils.Format("(\"%s\", \"%s\")", new object[]{ FId, XmlStr});
            return Result;
        }
        
        /// <summary>
        /// Reads one group in the layout Write produces: id string, 4-byte XML length, then that
        /// many XML bytes. The current definitions are cleared first, so afterwards the group holds
        /// only what the stream held.
        /// </summary>
        public void Read(Borland.Vcl.TStream Stream) 
        {
            ((XbrlValueBaseUnit.TXbrlValueBaseList) (FValueDefs)).Clear();
            FId = CyveviaSystemUtils.TStreamHelper.ReadString(Stream);
            int Size = default(int);
            Borland.Vcl.TMemoryStream MemoryStream = null;

            // Size tells how many of the following bytes belong to this group's XML.
            Stream.ReadBuffer(ref Size, 4);
            MemoryStream = new Borland.Vcl.TMemoryStream();
            try
            {
                // Copying exactly Size bytes into a separate stream keeps the XML parser from
                // reading past this group. The outer stream is left at the start of the next
                // record, which the list's Read relies on when it reads several groups in a row.
                MemoryStream.CopyFrom(Stream, (long) (Size));
                MemoryStream.Position = 0;
                Borland.Vcl.IXMLDocument XmlDoc = new Borland.Vcl.TXMLDocument((Component) null);
                
                // xetUnknown leaves the encoding to be detected from the loaded bytes, which carry
                // the ISO-8859-1 declaration Write puts in.
                XmlDoc.LoadFromStream(MemoryStream, Borland.Vcl.TXMLEncodingType.xetUnknown);
                ((XbrlValueBaseUnit.TXbrlValueBaseList) (FValueDefs)).Load(XmlDoc.GetDocumentElement());
            }
            finally
            {
                MemoryStream.Free();
            }
        }
        
        /// <summary>
        /// Writes the id, then the XML length, then the XML. The XML is built in a memory stream
        /// first because its byte length has to precede it in the output.
        /// </summary>
        public void Write(Borland.Vcl.TStream Stream) 
        {
            Borland.Vcl.TMemoryStream MemoryStream = null;

            CyveviaSystemUtils.TStreamHelper.WriteString(Stream, FId);
            MemoryStream = new Borland.Vcl.TMemoryStream();
            try
            {
                Borland.Vcl.IXMLDocument XmlDoc = new Borland.Vcl.TXMLDocument((Component) null);
                int Size = default(int);
                
                XmlDoc.SetActive(true);
                XmlDoc.SetEncoding("ISO-8859-1");
                XmlDoc.AddChild("root");
                ((XbrlValueBaseUnit.TXbrlValueBaseList) (FValueDefs)).Save(XmlDoc.GetDocumentElement());
                XmlDoc.SaveToStream(MemoryStream);
                Size = (int) (MemoryStream.Size);
                // The length goes out as 4 raw bytes, read back by ReadBuffer(ref Size, 4) in
                // Read.
                Stream.WriteBuffer(Size, 4);
                // A count of 0 makes CopyFrom rewind the memory stream and copy all of it, so
                // exactly Size bytes follow the length.
                Stream.CopyFrom(MemoryStream, 0);
            }
            finally
            {
                MemoryStream.Free();
            }
        }
        
        [Browsable(false)]
        public string Id
        {
            get
            {
                string Result = this.FId;
                return Result;
            }
        }
        
        /// <summary>
        /// Returns the live list, not a copy; edits through it change what Write and GetAsDelfValue
        /// produce.
        /// </summary>
        [Browsable(false)]
        public XbrlValueDefinitionUnit.TXbrlValueDefinitionList ValueDefs
        {
            get
            {
                XbrlValueDefinitionUnit.TXbrlValueDefinitionList Result = this.FValueDefs;
                return Result;
            }
        }
        
        
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
        
        public object FieldAddress([In]string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Runs the unit's class constructor before any member of this type is used.
        /// </summary>
        static TDelfXbrlValueDefinition()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (DelfXbrlTypes.Units.DelfXbrlTypes).TypeHandle);
        }
    }

    /// <summary>
    /// Ordered collection of groups. Order is kept through Write, Read, Assign and GetAsDelfValue,
    /// and ids are not required to be unique.
    /// </summary>
    [TUnitName("DelfXbrlTypes")]
    public class TDelfXbrlValueDefinitionList : System.IDisposable
    {
        internal TObjectList FList;
        protected internal bool Disposed_ = false;
        
        internal int GetCount()
        {
            int Result = default(int);
            
            Result = FList.Count;
            return Result;
        }
        
        /// <summary>
        /// Linear search returning the first group whose id equals aId ordinally, or null when none
        /// does. A null id on either side is treated as the empty string, so null and "" match each
        /// other.
        /// </summary>
        internal TDelfXbrlValueDefinition Find(string aId)
        {
            TDelfXbrlValueDefinition Result = default(TDelfXbrlValueDefinition);
            TDelfXbrlValueDefinition XbrlValueDef = default(TDelfXbrlValueDefinition);
            int I = default(int);

            Result = null;
            for (I = 0; I <= FList.Count - 1; I++)
            {
                XbrlValueDef = ((TDelfXbrlValueDefinition) (FList.get_Items(I)));
                if (string.CompareOrdinal(XbrlValueDef.Id ?? string.Empty, aId ?? string.Empty) == 0)
                {
                    Result = XbrlValueDef;
                    break;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Index must be within 0 to Count - 1; the lookup goes straight to the underlying
        /// TObjectList.
        /// </summary>
        internal TDelfXbrlValueDefinition GetItem(int Index)
        {
            TDelfXbrlValueDefinition Result = default(TDelfXbrlValueDefinition);
            
            Result = ((TDelfXbrlValueDefinition) (FList.get_Items(Index)));
            return Result;
        }
        
        public TDelfXbrlValueDefinitionList()
        {
            FList = new Borland.Vcl.TObjectList();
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
        /// Makes this list a deep copy of Source by serialising Source into a temporary stream and
        /// reading it back. Read drops the items already here, and the new groups share no objects
        /// with Source.
        /// </summary>
        public void Assign(TDelfXbrlValueDefinitionList Source)
        {
            Borland.Vcl.TMemoryStream Stream = new Borland.Vcl.TMemoryStream();
            try
            {
                Source.Write(Stream);
                // Rewind so Read starts at the count that Write put first.
                Stream.Position = 0;
                this.Read(Stream);
            }
            finally
            {
                Stream.Free();
            }
        }
        
        public void Clear()
        {
            FList.Clear();
        }
        
        /// <summary>
        /// Joins each group's text inside brackets, separated by a comma, a CRLF and a space. No
        /// items give "[]"; two items give the first group's text, the comma, the line break, a
        /// space and the second group's text, all between one pair of brackets.
        /// </summary>
        public string GetAsDelfValue() 
        {
            string Result = default(string);
            int I = default(int);

            Result = "[";
            for (I = 0; I <= this.Count - 1; I++)
            {
                if (I > 0)
                {
                    Result = Result + "," + "\r\n" + " ";
                }
                Result += ((TDelfXbrlValueDefinition) (FList.get_Items(I))).GetAsDelfValue();
            }
            Result += "]";
            return Result;
        }
        
        /// <summary>
        /// Returns the live definitions list of the first group with id aId, or null when no group
        /// has it, so callers must check the result before use.
        /// </summary>
        public XbrlValueDefinitionUnit.TXbrlValueDefinitionList GetValueDefs([In]string aId) 
        {
            XbrlValueDefinitionUnit.TXbrlValueDefinitionList Result = default(XbrlValueDefinitionUnit.TXbrlValueDefinitionList);
            TDelfXbrlValueDefinition LocItem = default(TDelfXbrlValueDefinition);
            
            LocItem = this.Find(aId);
            if (LocItem != null)
            {
                Result = LocItem.FValueDefs;
            }
            else
            {
                Result = null;
            }
            return Result;
        }
        
        /// <summary>
        /// Appends a new empty group without checking for an existing id. With duplicate ids, Find
        /// and every method built on it see only the first of them.
        /// </summary>
        public void Add(string aId)
        {
            TDelfXbrlValueDefinition Item = new TDelfXbrlValueDefinition();
            
            Item.FId = aId;
            FList.Add(Item);
        }
        
        /// <summary>
        /// Removes the first group with id aId; when no group matches, Find's null is what gets
        /// passed to Remove.
        /// </summary>
        public void Delete(string aId)
        {
            FList.Remove(this.Find(aId));
        }
        
        /// <summary>
        /// aOldId must name an existing group: Find returns null otherwise and setting FId on it
        /// throws a NullReferenceException. Only the first match is renamed.
        /// </summary>
        public void ChangeId(string aOldId, string aNewId)
        {
            this.Find(aOldId).FId = aNewId;
        }
        
        /// <summary>
        /// Replaces all items with the groups stored by Write: a 4-byte count, then that many group
        /// records read in order, each one consuming exactly its own bytes.
        /// </summary>
        public void Read(Borland.Vcl.TStream Stream) 
        {
            TDelfXbrlValueDefinition XbrlValueDef = default(TDelfXbrlValueDefinition);
            int Size = default(int);
            int C = default(int);

            FList.Clear();
            Stream.ReadBuffer(ref Size, 4);
            for (C = 0; C < Size; C++)
            {
                XbrlValueDef = new TDelfXbrlValueDefinition();
                XbrlValueDef.Read(Stream);
                FList.Add(XbrlValueDef);
            }
        }
        
        /// <summary>
        /// Writes the count as 4 raw bytes, then each group in list order, which is the layout Read
        /// expects.
        /// </summary>
        public void Write(Borland.Vcl.TStream Stream) 
        {
            int I = default(int);
            int Size = default(int);

            Size = this.Count;
            Stream.WriteBuffer(Size, 4);
            for (I = 0; I <= this.Count - 1; I++)
            {
                ((TDelfXbrlValueDefinition) (FList.get_Items(I))).Write(Stream);
            }
        }
        
        [Browsable(false)]
        [IndexerName("Items")]
        public TDelfXbrlValueDefinition this[int Index]
        {
            get
            {
                TDelfXbrlValueDefinition Result = this.GetItem(Index);
                return Result;
            }
        }
        
        [Browsable(false)]
        public int Count
        {
            get
            {
                int Result = this.GetCount();
                return Result;
            }
        }
        
        
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
        
        public object FieldAddress([In]string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        static TDelfXbrlValueDefinitionList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (DelfXbrlTypes.Units.DelfXbrlTypes).TypeHandle);
        }
    }

    /// <summary>
    /// Same shape and stream layout as TDelfXbrlValueDefinition, but the group holds tuple value
    /// definitions.
    /// </summary>
    [TUnitName("DelfXbrlTypes")]
    public class TDelfXbrlTupleValueDefinition : System.IDisposable
    {
        internal string FId;
        internal XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList FTupleValueDefs;
        protected internal bool Disposed_ = false;
        
        public TDelfXbrlTupleValueDefinition()
        {
            // The group starts with an empty tuple definitions list, so the calls below never see
            // null.
            FTupleValueDefs = new XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList(true);
        }
        
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FTupleValueDefs.Free();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Same text form as the value definition group: ("id", "xml") with CRLF pairs removed and
        /// double quotes backslash-escaped.
        /// </summary>
        public string GetAsDelfValue() 
        {
            string Result = default(string);
            Borland.Vcl.IXMLDocument XmlDoc = new Borland.Vcl.TXMLDocument((Component) null);
            string XmlStr = default(string);

            XmlDoc.SetActive(true);
            XmlDoc.SetEncoding("ISO-8859-1");
            XmlDoc.AddChild("root");
            // Only this text form marks the root element with type="tuple", and the mark is set
            // before the definitions are saved under that root.
            XmlDoc.GetDocumentElement().SetAttribute("type", "tuple");
            ((XbrlValueBaseUnit.TXbrlValueBaseList) (FTupleValueDefs)).Save(XmlDoc.GetDocumentElement());
            XmlDoc.SaveToXML(ref XmlStr);
            XmlStr = Borland.Vcl.Units.StrUtils.ReplaceStr(XmlStr, "\r\n", "");
            XmlStr = Borland.Vcl.Units.StrUtils.ReplaceStr(XmlStr, "\"", "\\\"");
            Result = Borland.Vcl.Units.SysUtils.Format("(\"%s\", \"%s\")", new object[]{ FId, XmlStr});
            return Result;
        }
        
        /// <summary>
        /// Reads id, 4-byte XML length and XML bytes. Copying exactly Size bytes keeps the parser
        /// inside this record, so the next record starts where this one ends.
        /// </summary>
        public void Read(Borland.Vcl.TStream Stream) 
        {
            ((XbrlValueBaseUnit.TXbrlValueBaseList) (FTupleValueDefs)).Clear();
            FId = CyveviaSystemUtils.TStreamHelper.ReadString(Stream);
            int Size = default(int);
            Borland.Vcl.TMemoryStream MemoryStream = null;

            Stream.ReadBuffer(ref Size, 4);
            MemoryStream = new Borland.Vcl.TMemoryStream();
            try
            {
                MemoryStream.CopyFrom(Stream, (long) (Size));
                MemoryStream.Position = 0;
                Borland.Vcl.IXMLDocument XmlDoc = new Borland.Vcl.TXMLDocument((Component) null);
                
                XmlDoc.LoadFromStream(MemoryStream, Borland.Vcl.TXMLEncodingType.xetUnknown);
                ((XbrlValueBaseUnit.TXbrlValueBaseList) (FTupleValueDefs)).Load(XmlDoc.GetDocumentElement());
            }
            finally
            {
                MemoryStream.Free();
            }
        }
        
        /// <summary>
        /// Writes id, 4-byte XML length and XML in the order Read expects; the XML is built in
        /// memory first because its length has to come first.
        /// </summary>
        public void Write(Borland.Vcl.TStream Stream) 
        {
            Borland.Vcl.TMemoryStream MemoryStream = null;

            CyveviaSystemUtils.TStreamHelper.WriteString(Stream, FId);
            MemoryStream = new Borland.Vcl.TMemoryStream();
            try
            {
                Borland.Vcl.IXMLDocument XmlDoc = new Borland.Vcl.TXMLDocument((Component) null);
                int Size = default(int);
                
                XmlDoc.SetActive(true);
                XmlDoc.SetEncoding("ISO-8859-1");
                XmlDoc.AddChild("root");
                ((XbrlValueBaseUnit.TXbrlValueBaseList) (FTupleValueDefs)).Save(XmlDoc.GetDocumentElement());
                XmlDoc.SaveToStream(MemoryStream);
                Size = (int) (MemoryStream.Size);
                Stream.WriteBuffer(Size, 4);
                // A count of 0 makes CopyFrom rewind the memory stream and copy all of it,
                // matching the Size written just before.
                Stream.CopyFrom(MemoryStream, 0);
            }
            finally
            {
                MemoryStream.Free();
            }
        }
        
        [Browsable(false)]
        public string Id
        {
            get
            {
                string Result = this.FId;
                return Result;
            }
        }
        
        [Browsable(false)]
        public XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList TupleValueDefs
        {
            get
            {
                XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList Result = this.FTupleValueDefs;
                return Result;
            }
        }
        
        
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
        
        public object FieldAddress([In]string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        static TDelfXbrlTupleValueDefinition()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (DelfXbrlTypes.Units.DelfXbrlTypes).TypeHandle);
        }
    }

    /// <summary>
    /// Collection of tuple groups that behaves like TDelfXbrlValueDefinitionList: ordinal
    /// first-match lookup, no unique-id check and a count-prefixed stream layout.
    /// </summary>
    [TUnitName("DelfXbrlTypes")]
    public class TDelfXbrlTupleValueDefinitionList : System.IDisposable
    {
        internal TObjectList FList;
        protected internal bool Disposed_ = false;
        
        internal int GetCount()
        {
            int Result = default(int);
            
            Result = FList.Count;
            return Result;
        }
        
        /// <summary>
        /// Returns the first group whose id matches aId ordinally, or null; null and "" count as
        /// equal.
        /// </summary>
        internal TDelfXbrlTupleValueDefinition Find(string aId)
        {
            TDelfXbrlTupleValueDefinition Result = default(TDelfXbrlTupleValueDefinition);
            TDelfXbrlTupleValueDefinition XbrlTupleValueDef = default(TDelfXbrlTupleValueDefinition);
            int I = default(int);

            Result = null;
            for (I = 0; I <= FList.Count - 1; I++)
            {
                XbrlTupleValueDef = ((TDelfXbrlTupleValueDefinition) (FList.get_Items(I)));
                if (string.CompareOrdinal(XbrlTupleValueDef.Id ?? string.Empty, aId ?? string.Empty) == 0)
                {
                    Result = XbrlTupleValueDef;
                    break;
                }
            }
            return Result;
        }
        
        internal TDelfXbrlTupleValueDefinition GetItem(int Index)
        {
            TDelfXbrlTupleValueDefinition Result = default(TDelfXbrlTupleValueDefinition);
            
            Result = ((TDelfXbrlTupleValueDefinition) (FList.get_Items(Index)));
            return Result;
        }
        
        public TDelfXbrlTupleValueDefinitionList()
        {
            FList = new Borland.Vcl.TObjectList();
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
        /// Deep copy through a write-then-read round trip in a temporary stream; the current items
        /// are dropped by Read.
        /// </summary>
        public void Assign(TDelfXbrlTupleValueDefinitionList Source)
        {
            Borland.Vcl.TMemoryStream Stream = new Borland.Vcl.TMemoryStream();
            try
            {
                Source.Write(Stream);
                Stream.Position = 0;
                this.Read(Stream);
            }
            finally
            {
                Stream.Free();
            }
        }
        
        public void Clear()
        {
            FList.Clear();
        }
        
        /// <summary>
        /// Same bracketed, comma-and-CRLF-separated text as the value definition list; an empty
        /// list gives "[]".
        /// </summary>
        public string GetAsDelfValue() 
        {
            string Result = default(string);
            int I = default(int);

            Result = "[";
            for (I = 0; I <= this.Count - 1; I++)
            {
                if (I > 0)
                {
                    Result = Result + "," + "\r\n" + " ";
                }
                Result += ((TDelfXbrlTupleValueDefinition) (FList.get_Items(I))).GetAsDelfValue();
            }
            Result += "]";
            return Result;
        }
        
        /// <summary>
        /// Returns the live tuple definitions list of the first matching group, or null when the id
        /// is absent.
        /// </summary>
        public XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList GetValueDefs([In]string aId) 
        {
            XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList Result = default(XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList);
            TDelfXbrlTupleValueDefinition LocItem = default(TDelfXbrlTupleValueDefinition);
            
            LocItem = this.Find(aId);
            if (LocItem != null)
            {
                Result = LocItem.FTupleValueDefs;
            }
            else
            {
                Result = null;
            }
            return Result;
        }
        
        /// <summary>
        /// Appends a new empty group even when the id already exists.
        /// </summary>
        public void Add(string aId)
        {
            TDelfXbrlTupleValueDefinition Item = new TDelfXbrlTupleValueDefinition();
            
            Item.FId = aId;
            FList.Add(Item);
        }
        
        public void Delete(string aId)
        {
            FList.Remove(this.Find(aId));
        }
        
        /// <summary>
        /// aOldId must name an existing group; otherwise Find returns null and the assignment
        /// throws.
        /// </summary>
        public void ChangeId(string aOldId, string aNewId)
        {
            this.Find(aOldId).FId = aNewId;
        }
        
        /// <summary>
        /// Clears the list, then reads the 4-byte count and that many group records in order.
        /// </summary>
        public void Read(Borland.Vcl.TStream Stream) 
        {
            TDelfXbrlTupleValueDefinition XbrlTupleValueDef = default(TDelfXbrlTupleValueDefinition);
            int Size = default(int);
            int C = default(int);

            FList.Clear();
            Stream.ReadBuffer(ref Size, 4);
            for (C = 0; C < Size; C++)
            {
                XbrlTupleValueDef = new TDelfXbrlTupleValueDefinition();
                XbrlTupleValueDef.Read(Stream);
                FList.Add(XbrlTupleValueDef);
            }
        }
        
        /// <summary>
        /// Writes the 4-byte count followed by each group in list order.
        /// </summary>
        public void Write(Borland.Vcl.TStream Stream) 
        {
            int I = default(int);
            int Size = default(int);

            Size = this.Count;
            Stream.WriteBuffer(Size, 4);
            for (I = 0; I <= this.Count - 1; I++)
            {
                ((TDelfXbrlTupleValueDefinition) (FList.get_Items(I))).Write(Stream);
            }
        }
        
        [Browsable(false)]
        [IndexerName("Items")]
        public TDelfXbrlTupleValueDefinition this[int Index]
        {
            get
            {
                TDelfXbrlTupleValueDefinition Result = this.GetItem(Index);
                return Result;
            }
        }
        
        [Browsable(false)]
        public int Count
        {
            get
            {
                int Result = this.GetCount();
                return Result;
            }
        }
        
        
        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
        
        public object FieldAddress([In]string AName)
        {
            return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Runs the unit's class constructor before any member of this type is used.
        /// </summary>
        static TDelfXbrlTupleValueDefinitionList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (DelfXbrlTypes.Units.DelfXbrlTypes).TypeHandle);
        }
    }
}
