/*
 * Gives TDelfDefaultFieldValue and TDelfDefaultFieldValueList each a nested MetaClass, built from
 * that class's type handle on a shared base. Each MetaClass keeps one shared object of itself in a
 * static readonly field.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace DelfDefaultFieldValueUnit
{
    public partial class TDelfDefaultFieldValue
    {
        /// <summary>Class reference of TDelfDefaultFieldValue (its class methods take it).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Created once, when MetaClass is first used; every later read gets this same object.
            /// </summary>
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(TDelfDefaultFieldValue).TypeHandle) { }
        }
    }

    public partial class TDelfDefaultFieldValueList
    {
        /// <summary>Class reference of TDelfDefaultFieldValueList (its class methods take it).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(TDelfDefaultFieldValueList).TypeHandle) { }
        }
    }
}
