/*
 * Holds an ordered, growing list of groups, where each group is an array of attribute names. Add
 * appends one group per call, copying the names it is given. Count and the Groups indexer read the
 * list back. Clear empties it without resetting it to null.
 */
#pragma warning disable 109
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;
using System.Security.Permissions;
using System.Windows.Forms;
namespace DelfTemplateManagerUnit
{
    [TUnitName("DelfTemplateManagerUnit")]
    public class TDelfTemplateFieldAttributes
    {
        /// <summary>
        /// Stays null until the first Add or Clear. GetCount treats null as zero groups.
        /// </summary>
        internal string[][] FAllGroups;
        internal string[] GetGroup(int Index)
        {
            // Returns the stored inner array, not a copy. An index outside 0..Count-1 throws from
            // the array access.
            return FAllGroups[Index];
        }
        internal int GetCount()
        {
            return FAllGroups == null ? 0 : FAllGroups.Length;
        }
        /// <summary>
        /// Each call grows the outer array by one and copies the old entries across. For example,
        /// with 2 groups it allocates length 3, copies 2 and stores the new group at index 2. A
        /// null or empty argument adds an empty group.
        /// </summary>
        public void Add([In] params string[] AAttributeNames)
        {
            int I = 0;
            int NewIndex = 0;
            NewIndex = FAllGroups == null ? 0 : FAllGroups.Length;
            string[][] OldGroups = FAllGroups;
            FAllGroups = new string[NewIndex + 1][];
            if (OldGroups != null)
                System.Array.Copy(OldGroups, FAllGroups, NewIndex);
            int AttributeCount = AAttributeNames == null ? 0 : AAttributeNames.Length;
            FAllGroups[NewIndex] = new string[AttributeCount];
            for (I = 0; I < AttributeCount; I++)
                FAllGroups[NewIndex][I] = AAttributeNames[I];
        }
        public void Clear()
        {
            // Leaves an empty, non-null array, so Count becomes 0.
            this.FAllGroups = new string[0][];
        }
        [Browsable(false)]
        public int Count
        {
            get
            {
                return GetCount();
            }
        }
        [IndexerName("Groups")]
        [Browsable(false)]
        public string[] this[int Index]
        {
            get
            {
                return GetGroup(Index);
            }
        }
        public void Free()
        {
            TObjectHelper.Free(this);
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
        /// Runs the unit's class constructor before this type is first used.
        /// </summary>
        static TDelfTemplateFieldAttributes()
        {
            RuntimeHelpers.RunClassConstructor(typeof(DelfTemplateManagerUnit.Units.DelfTemplateManagerUnit).TypeHandle);
        }
        public TDelfTemplateFieldAttributes()
        {
        }
    }
}
