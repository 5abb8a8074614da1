/*
 * Describes one template entry: a name and an address, four option strings (conversion type,
 * format, sort column and sort order) that start empty, and an ordered list of TTemplateColumn
 * objects. Columns are appended with Add and read back by index through the ColumnItems indexer,
 * with ColumnCount giving the length. Dispose frees the column list once, using the Disposed_
 * flag. The remaining members forward to TObjectHelper.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using ClassReference = Borland.Delphi.__na21253d601aa31a4612b438b;

namespace TemplateTypesUnit
{
    [TUnitNameAttribute("TemplateTypesUnit")]
    public partial class TTemplateData : IDisposable
    {
        /// <summary>
        /// A byte-backed enumeration with a single member, toNone.
        /// </summary>
        public enum TTemplateOption : byte
        {
            toNone,
        }

        /// <summary>
        /// Name and Address come from the constructor. The four option strings start as "" rather
        /// than null, so readers can compare them with "" without a null check.
        /// </summary>
        internal string FName;
        internal string FAddress;
        internal string FCnvToType;
        internal string FFormat;
        internal string FSortOnColumn;
        internal string FSortOrder;
        /// <summary>
        /// Created in the constructor and freed in Dispose. Add appends to it, and the indexer
        /// reads from it in insertion order.
        /// </summary>
        internal TObjectList FColumnList;
        /// <summary>
        /// Set after the list is freed, so a second call to Dispose does not free it again.
        /// </summary>
        protected internal bool Disposed_;

        internal int GetColumnCount()
        {
            return FColumnList.Count;
        }
        /// <summary>
        /// The "as" cast returns null for an entry that is not a TTemplateColumn, instead of
        /// throwing.
        /// </summary>
        internal TTemplateColumn GetColumnItem(int I)
        {
            return FColumnList[I] as TTemplateColumn;
        }

        /// <summary>
        /// Both arguments are stored unchecked. A new, empty column list is created for every
        /// instance, so ColumnCount starts at 0.
        /// </summary>
        public TTemplateData(string Name, string Address)
        {
            FName = Name;
            FAddress = Address;
            FCnvToType = "";
            FFormat = "";
            FSortOnColumn = "";
            FSortOrder = "";
            FColumnList = new TObjectList();
        }
        /// <summary>
        /// The only place the column list is freed. Later calls do nothing because of Disposed_.
        /// Virtual, so subclasses can extend the cleanup.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FColumnList.Free();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// No duplicate or null check, so the same column can be added more than once.
        /// </summary>
        public void Add(TTemplateColumn TemplateColumn) => FColumnList.Add(TemplateColumn);

        [Browsable(false)]
        public string Name
        {
            get => FName;
            set => FName = value;
        }
        [Browsable(false)]
        public string Address
        {
            get => FAddress;
            set => FAddress = value;
        }
        [Browsable(false)]
        public string CnvToType
        {
            get => FCnvToType;
            set => FCnvToType = value;
        }
        [Browsable(false)]
        public string Format
        {
            get => FFormat;
            set => FFormat = value;
        }
        [Browsable(false)]
        public string SortOnColumn
        {
            get => FSortOnColumn;
            set => FSortOnColumn = value;
        }
        [Browsable(false)]
        public string SortOrder
        {
            get => FSortOrder;
            set => FSortOrder = value;
        }
        /// <summary>
        /// IndexerName makes the indexer appear as ColumnItems to other .NET languages. It is
        /// read-only and goes through GetColumnItem.
        /// </summary>
        [IndexerName("ColumnItems")]
        [Browsable(false)]
        public TTemplateColumn this[int I]
        {
            get
            {
                return GetColumnItem(I);
            }
        }
        /// <summary>
        /// Reads the current size of the column list, which grows by one with each Add.
        /// </summary>
        [Browsable(false)]
        public int ColumnCount
        {
            get
            {
                return GetColumnCount();
            }
        }
        public void Free() => TObjectHelper.Free(this);

        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public ClassReference ClassType() => TObjectHelper.ClassType(this);

        [TMethodAttribute(4)]
        public static string ClassName(TMetaClass Self) => TObjectHelper.ClassName(Self);

        [TMethodAttribute(4)]
        public static bool ClassNameIs(TMetaClass Self, [System.Runtime.InteropServices.In] string Name) => TObjectHelper.ClassNameIs(Self, Name);

        [TMethodAttribute(4)]
        [return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
        public static ClassReference ClassParent(TMetaClass Self) => TObjectHelper.ClassParent(Self);

        [TMethodAttribute(4)]
        public static Type ClassInfo(TMetaClass Self) => TObjectHelper.ClassInfo(Self);

        [TMethodAttribute(4)]
        public static bool InheritsFrom(TMetaClass Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);

        [TMethodAttribute(4)]
        public static MemberInfo MethodAddress(TMetaClass Self, [System.Runtime.InteropServices.In] string AName) => TObjectHelper.MethodAddress(Self, AName);
        [TMethodAttribute(4)]
        public static string MethodName(TMetaClass Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
        public object FieldAddress([System.Runtime.InteropServices.In] string AName) => TObjectHelper.FieldAddress(this, AName);

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TTemplateData()
        {
            RuntimeHelpers.RunClassConstructor(typeof(TemplateTypesUnit.Units.TemplateTypesUnit).TypeHandle);
        }
    }
}
