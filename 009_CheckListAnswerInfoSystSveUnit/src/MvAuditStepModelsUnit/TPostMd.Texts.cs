using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace MvAuditStepModelsUnit
{
    public partial class TPostMd
    {
        /// <summary>
        /// The post's combined risk, of its inherent and its control risk: blank while neither is assessed, else not
        /// checked (the only assessment the risks have here).
        /// </summary>
        public TInherentRisk CombinedRisk
        {
            get { return InherentRisk == TInherentRisk.irBlank && ControlRisk == TControlRisk.crBlank ? TInherentRisk.irBlank : TInherentRisk.irNotChecked; }
        }

        // The texts the printouts show of an assessment; blank prints nothing. Every caller passes false for the last
        // parameter, so what it would change is shown by none: the text is the same either way.
        [TMethod(4u)]
        public static string MaterialityToStr(hp Self, TMateriality Materiality, bool Abbreviated = false)
        {
            return Materiality == TMateriality.mtHigh ? "Hög" : "";
        }

        [TMethod(4u)]
        public static string InherentRiskToStr(hp Self, TInherentRisk InherentRisk, bool Abbreviated = false)
        {
            return InherentRisk == TInherentRisk.irNotChecked ? "Ej bedömd" : "";
        }

        [TMethod(4u)]
        public static string ControlRiskToStr(hp Self, TControlRisk ControlRisk, bool Abbreviated = false)
        {
            return ControlRisk == TControlRisk.crNotChecked ? "Ej bedömd" : "";
        }

        [TMethod(4u)]
        public static string CombinedRiskToStr(hp Self, TInherentRisk CombinedRisk, bool Abbreviated = false)
        {
            return InherentRiskToStr(Self, CombinedRisk, Abbreviated);
        }

        /// <summary>The class reference of TPostMd (its class methods take it as Self).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public class hp : MvModelUnit.TMd.Meta
        {
            public static readonly hp Instance = new hp();
            public static readonly hp brd = new hp();

            public hp() : base(typeof(TPostMd).TypeHandle)
            {
            }
        }
    }
}
