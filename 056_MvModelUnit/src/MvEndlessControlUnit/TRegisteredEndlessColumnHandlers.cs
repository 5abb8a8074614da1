using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;

namespace MvEndlessControlUnit
{
    /// <summary>
    /// The column handlers of the endless grid: for a control placed as a column, the first
    /// registered handler that can handle it draws its cells and edits them.
    /// </summary>
    [TUnitName("MvEndlessControlUnit")]
    public class TRegisteredEndlessColumnHandlers
    {
        /// <summary>Class reference of TRegisteredEndlessColumnHandlers.</summary>
        public class az : TClass
        {
            public static readonly az fe = new az();

            public az() { FInstanceTypeHandle = typeof(TRegisteredEndlessColumnHandlers).TypeHandle; }
        }

        readonly List<IEndlessColumnControl> FHandlers = new List<IEndlessColumnControl>();

        /// <summary>The one list of handlers, made on first use.</summary>
        [TMethod(4u)]
        public static TRegisteredEndlessColumnHandlers GetInstance(az Self)
        {
            if (Units.MvEndlessControlUnit.RegisteredEndlessColumnHandlers == null)
                Units.MvEndlessControlUnit.RegisteredEndlessColumnHandlers = new TRegisteredEndlessColumnHandlers();
            return Units.MvEndlessControlUnit.RegisteredEndlessColumnHandlers;
        }

        public void RegisterHandler(IEndlessColumnControl Handler)
        {
            if (!FHandlers.Contains(Handler))
                FHandlers.Add(Handler);
        }

        /// <summary>The handler for a column control; nil when none can handle it.</summary>
        public IEndlessColumnControl GetHandler(TControl Control)
        {
            foreach (IEndlessColumnControl H in FHandlers)
                if (H.CanHandleControl(Control))
                    return H;
            return null;
        }
    }
}
