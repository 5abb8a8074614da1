/*
 * Gives TPreserveInfo, J_Item, JE_Item and LE_Item each a nested MetaClass, which is a class
 * reference built from that class's type handle. Each MetaClass has one shared Instance to pass
 * wherever a reference to the class is wanted.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace PreserveBKJournalInfoUnit
{
    // The class references the unit's class methods take as Self; each stands for the class it names.
    public partial class TPreserveInfo
    {
        /// <summary>
        /// Kept out of COM and marked not CLS-compliant, as are the other three MetaClass types
        /// here.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            /// <summary>
            /// Created once when MetaClass is first used, so every caller gets the same reference
            /// object.
            /// </summary>
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(TPreserveInfo).TypeHandle) { }
        }
    }

    partial class J_Item
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(J_Item).TypeHandle) { }
        }
    }

    partial class JE_Item
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(JE_Item).TypeHandle) { }
        }
    }

    partial class LE_Item
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(LE_Item).TypeHandle) { }
        }
    }
}
