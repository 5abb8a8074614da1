/*
 * Exposes the default-fields XML node classes' accessor methods as their interface properties, and
 * gives the document node class TXMLDefaultFields a class reference with one shared instance.
 */
using Borland.Vcl;

namespace DelfDefaultFieldsXmlUnit
{
    // The interfaces' properties, read and written through the classes' get_/set_ methods.
    public partial class TXMLDefaultFields
    {
        /// <summary>
        /// These are explicit implementations, so they are reachable only through the interface,
        /// not through a class reference.
        /// </summary>
        IXMLDefaultFieldsListType IXMLDefaultFields.DefaultFieldsList { get { return get_DefaultFieldsList(); } }

        IXMLOptionalDefaultFieldsListType IXMLDefaultFields.OptionalDefaultFieldsList { get { return get_OptionalDefaultFieldsList(); } }
    }

    public partial class TXMLDefaultFieldType
    {
        IXMLNode IXMLDefaultFieldType.Address { get { return get_Address(); } }

        /// <summary>
        /// Value is the only property here with a setter; writes go to set_Value.
        /// </summary>
        string IXMLDefaultFieldType.Value { get { return get_Value(); } set { set_Value(value); } }
    }
}

namespace DelfDefaultFieldsXmlUnit
{
    public partial class TXMLDefaultFields
    {
        /// <summary>Class reference of the document node class (GetDocBinding).</summary>
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public class ClassMeta : TXMLNode.__n17bedd6b75175d1b5022f6ee
        {
            public static readonly ClassMeta Instance = new ClassMeta();

            public ClassMeta() : base(typeof(TXMLDefaultFields).TypeHandle) { }
        }
    }
}
