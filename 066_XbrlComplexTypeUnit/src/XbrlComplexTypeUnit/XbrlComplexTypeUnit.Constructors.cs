using System;
using Borland.Vcl;
using XbrlPackageTypes;

namespace XbrlComplexTypeUnit
{
    public partial class TXbrlComplexType : TXbrlBaseObject, IXbrlComplexType, IDisposable
    {
        public enum TCreateKind { cpReuse, cpCreate, cpCreateFromNode }

        /// <summary>
        /// The enum tag selects the creation mode. With one string argument, cpReuse is the
        /// default.
        /// </summary>
        internal TXbrlComplexType(
            String aRefName,
            TCreateKind aCreate = TCreateKind.cpReuse
            )
            : base()
        {
            
        }

        public TXbrlComplexType(
            )
            : base()
        {
           
        }
    }

#if false // TSequenceList, TSequenceItem and TSequenceChoice stand again in XbrlComplexTypeUnit.cs, which is built.
    public partial class TSequenceList : IDisposable
    {
        public TSequenceList(
            )
            : base()
        {
           
        }
    }

    /// <summary>
    /// This is the common base for sequence entries, so one list can hold both element entries and
    /// choice entries.
    /// </summary>
    public abstract partial class TSequenceItem
    {
    }

    public partial class TSequenceChoice : TSequenceItem, IDisposable
    {
        /// <summary>
        /// A choice is itself a sequence item, which means choices can appear wherever elements
        /// can.
        /// </summary>
        public TSequenceChoice(
            )
            : base()
        {
           
        }
    }
#endif

    public partial class TSequenceElement : TSequenceItem
    {
        public TSequenceElement(
            )
            : base()
        {
            
        }
    }
}
