/*
 * Carries the outcome of a merge as two plain values, the latest group id and a history group.
 * Each is exposed through a property that stores and returns the value without checks. The
 * remaining members forward Delphi-style object services such as Free, class name and method
 * lookup to TObjectHelper. TDgdMergeFileResult extends this class with node version restoring.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using DgdHistoryUnit;
using System.Runtime.InteropServices;
using System.ComponentModel;
using MergeFileDataUnit;


namespace MergeFileDataUnit
{
    [Borland.Delphi.TUnitNameAttribute(@"MergeFileDataUnit")]
    public partial class TMergeFileResult
    {
        /// <summary>
        /// Null until LatestGroupId is set. The getter hands back whatever was last stored,
        /// including null or an empty string.
        /// </summary>
        internal string FLatestGroupId;
        
        [Browsable(false)]
        public string LatestGroupId
        {
            get
            {
                string result = this.FLatestGroupId;
                return result;
            }
            set
            {
                // Setting replaces the previous id outright, and nothing else in this class reads
                // it.
                this.FLatestGroupId = value;
            }
        }
        
        /// <summary>
        /// Filled only through the HistoryGroup setter; this class neither creates nor frees it.
        /// </summary>
        internal TDgdHistory.TGroup FHistoryGroup;
        [Browsable(false)]
        public TDgdHistory.TGroup HistoryGroup
        {
            get
            {
                DgdHistoryUnit.TDgdHistory.TGroup result = this.FHistoryGroup;
                return result;
            }
            set
            {
                this.FHistoryGroup = value;
            }
        }
        /// <summary>
        /// Hands this instance to TObjectHelper.Free for Delphi-style release. Subclasses such as
        /// TDgdMergeFileResult add their own Dispose to free what they own.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        /// <summary>Returns the TClass object of the instance at run time.</summary>
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        /// <summary>Returns the name of the class</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TMergeFileResult.dq Self)
        {
            // These static helpers receive Self explicitly instead of using an instance, and they
            // pass it straight through to TObjectHelper.
            return TObjectHelper.ClassName(Self);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TMergeFileResult.dq Self, [System.Runtime.InteropServices.InAttribute()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        /// <summary>Returns the TClass of the parent class.</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
        public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TMergeFileResult.dq Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(TMergeFileResult.dq Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        /// <summary>Tests whether this class inherits from a class.</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TMergeFileResult.dq Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        /// <summary>Returns the address of a method given its name.</summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TMergeFileResult.dq Self, [System.Runtime.InteropServices.InAttribute()] string AName)
        {
            // Lookups by name return whatever TObjectHelper finds for AName; this class adds no
            // checks of its own.
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        [Borland.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TMergeFileResult.dq Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
        {
            // FieldAddress and Dispatch operate on this instance and only forward to
            // TObjectHelper.
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        /// <summary>Message handler.</summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        
    }    // TMergeFileResult
    
}
