using System;
using System.Runtime.InteropServices;
using MvNavigationTreeUnit;

namespace CountrySpecificBaseUnit
{
    /// <summary>What the country version's parts have in common: the amounts of documentation a navigation item is shown for.</summary>
    [Borland.Delphi.TUnitName("CountrySpecificBaseUnit")]
    public partial class TBaseCountrySpecific
    {
        /// <summary>How SetAmountOfDocumentation changes an item's amounts: set them, add to them, or take them away.</summary>
        public enum FuncSetBit
        {
            fsSet,
            fsAdd,
            fsRemove
        }

        /// <summary>The class reference of TBaseCountrySpecific (its class methods take it as Self).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class fs : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly fs bpg = new fs();

            public fs() : base(typeof(TBaseCountrySpecific).TypeHandle)
            {
            }
        }

        /// <summary>Gives aNode the amounts of documentation aAmounts (instead of those it has) and hands the node back.</summary>
        public static TItemMd SetAmountOfDocumentation(fs Self, TItemMd aNode, TAmountOfDocumentationSet aAmounts)
        {
            return SetAmountOfDocumentation(FuncSetBit.fsSet, aNode, aAmounts);
        }

        /// <summary>Sets, adds or takes away the amounts of documentation aAmounts on aNode, and hands the node back.</summary>
        public static TItemMd SetAmountOfDocumentation(FuncSetBit aFunc, TItemMd aNode, TAmountOfDocumentationSet aAmounts)
        {
            if (aFunc == FuncSetBit.fsAdd)
                aNode.AmountOfDocumentation |= aAmounts;
            else if (aFunc == FuncSetBit.fsRemove)
                aNode.AmountOfDocumentation &= ~aAmounts;
            else
                aNode.AmountOfDocumentation = aAmounts;
            return aNode;
        }
    }
}
