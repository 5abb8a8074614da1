using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using StorageEntryFactoryUnit;
using StorageXmlIndexUnit;

namespace StorageTypes
{
    public partial class TStorageReadEntry
    {
        /// <summary>
        /// The class reference of a read entry kind (class of TStorageReadEntry): the entry factory keeps one per entry
        /// type and makes the entries of that type through its virtual creating method.
        /// </summary>
        [ComVisible(false), CLSCompliant(false)]
        public class __n7c7a6a82ae39d148cbf8c363 : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly __n7c7a6a82ae39d148cbf8c363 __nb235c1e93c71e7796b98d39c = new __n7c7a6a82ae39d148cbf8c363();

            public __n7c7a6a82ae39d148cbf8c363()
            {
                FInstanceTypeHandle = typeof(TStorageReadEntry).TypeHandle;
            }

            public virtual object __n44d8890f883820620ec58307(IXMLEntryType aIndexNode, TStorageMetaData MetaData, int? aCloudAssignmentId)
            {
                TStorageReadEntry Result = (TStorageReadEntry)__n44d8890f883820620ec58307(aIndexNode, MetaData);
                Result.FCloudAssignmentId = aCloudAssignmentId;
                return Result;
            }

            /// <summary>The entry of a kind that takes no cloud assignment (the audit program's own entry kinds).</summary>
            public virtual object __n44d8890f883820620ec58307(IXMLEntryType aIndexNode, TStorageMetaData MetaData)
            {
                return Activator.CreateInstance(InstanceType, aIndexNode, MetaData);
            }
        }

        internal List<TStorageReadEntry> FChildEntries;

        /// <summary>
        /// The entries nested in this entry's index node, each made by the kind registered for its type
        /// (TStorageEntryFactory); nested entries of a type no kind is registered for are left out.
        /// </summary>
        public List<TStorageReadEntry> ChildEntries
        {
            get
            {
                if (FChildEntries == null)
                    FChildEntries = FIndexNode == null ? new List<TStorageReadEntry>()
                        : new List<TStorageReadEntry>(TStorageEntryFactory.CreateEntries(FIndexNode, FMetaData, FCloudAssignmentId));
                return FChildEntries;
            }
        }

        public int ChildCount
        {
            get { return ChildEntries.Count; }
        }

        public TStorageReadEntry get_ChildEntries(int Index)
        {
            return ChildEntries[Index];
        }

        /// <summary>Reads each nested entry into aInfo (the rest too after one fails); false when one could not be read.</summary>
        protected bool ReadChildEntries(IReadManager aReadManager, object aInfo)
        {
            bool Result = true;
            foreach (TStorageReadEntry Child in ChildEntries)
                Result = aReadManager.ReadEntry(Child, aInfo) && Result;
            return Result;
        }

        /// <summary>The value of the index node's attribute aName; "" when the node has none.</summary>
        protected string IndexAttribute(string aName)
        {
            return FIndexNode.HasAttribute(aName) ? Convert.ToString(FIndexNode.GetAttribute(aName)) : "";
        }

        /// <summary>Leaves the nested entry out of this entry's children (so reading the entry does not read it).</summary>
        public void DeleteChildEntry(int Index)
        {
            ChildEntries.RemoveAt(Index);
        }
    }
}
