/*
 * Nested class references for the three XML node classes. Each one passes its node type's handle
 * to the base constructor and keeps one shared Instance, which is created when the class is first
 * initialised.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace DelfTemplateXmlUnit
{
    /// <summary>
    /// The class references the unit registers its node classes with (RegisterChildNode,
    /// GetDocBinding); each stands for the node class it names.
    /// </summary>
    public partial class TXMLDelfTemplateType
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ClassMeta : __na21253d601aa31a4612b438b
        {
            public static readonly ClassMeta Instance = new ClassMeta();

            /// <summary>
            /// The handle goes to the base constructor here, rather than being assigned to
            /// FInstanceTypeHandle as the template manager's references do.
            /// </summary>
            public ClassMeta() : base(typeof(TXMLDelfTemplateType).TypeHandle) { }
        }
    }

    public partial class TXMLDelfTemplateFormListType
    {
        /// <summary>
        /// The nested class is named MetaClass here but ClassMeta in TXMLDelfTemplateType, so
        /// callers must use the name each type declares.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(TXMLDelfTemplateFormListType).TypeHandle) { }
        }
    }

    public partial class TXMLDelfTemplateFormType
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(TXMLDelfTemplateFormType).TypeHandle) { }
        }
    }
}
