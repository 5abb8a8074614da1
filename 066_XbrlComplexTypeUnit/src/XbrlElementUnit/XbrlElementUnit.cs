using System;
using Borland.Vcl;
using XbrlPackageTypes;


namespace XbrlElementUnit
{
    public partial class TXbrlElement : TXbrlBaseObject, IXbrlElement, IDisposable
    {
        public enum TCreateKind { cpReuse, cpCreate, cpCreateFromNode }

        public enum TRefNameCreateKind { rcReuse, rcCreate, rcCreateFromNode }

        /// <summary>
        /// A call with only an id string is ambiguous with the reference-name overload below. Pass
        /// a TCreateKind value to select this one.
        /// </summary>
        internal TXbrlElement(
            String aId,
            TCreateKind aCreate = TCreateKind.cpReuse
            )
            : base()
        {
            
        }

        /// <summary>
        /// TRefNameCreateKind mirrors TCreateKind only so that the two string overloads have
        /// distinct signatures. The tag argument is therefore required.
        /// </summary>
        internal TXbrlElement(
            String aRefName,
            TRefNameCreateKind aCreate = TRefNameCreateKind.rcReuse
            )
            : base()
        {
        
        }

        /// <summary>
        /// This overload takes the target namespace and the schema node that the element is read
        /// from.
        /// </summary>
        public TXbrlElement(
            String TargetNameSpace,
            IXMLNode aNode
            )
            : base()
        {
            
        }
    }

#if false // EXbrlElementLoad stands again in EXbrlElementLoad.cs, which is built.
    public class EXbrlElementLoad : Exception
    {
        /// <summary>
        /// The failing element's id travels as a separate argument to the message.
        /// </summary>
        public EXbrlElementLoad(
            string aMessage,
            string aId)
            : base(aMessage)
        {
    
        }
    }
#endif
}
