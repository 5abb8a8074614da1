/*
 * Class references for the template manager and the data savers. Each class keeps one shared
 * Instance and sets FInstanceTypeHandle in its constructor to the type it stands for. Class
 * methods that take the reference reach that type through it. dx derives from
 * TDelfTemplateDataSaverClass. Its constructor runs after the base one, so it overwrites the base
 * handle with TDelfFormTemplateDataSaver's.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace DelfTemplateManagerUnit
{
    /// <summary>Class reference of TDelfTemplateManager (its class methods take it).</summary>
    [ComVisible(false), CLSCompliant(false)]
    public class TDelfTemplateManagerClass : __na21253d601aa31a4612b438b
    {
        public static readonly TDelfTemplateManagerClass Instance = new TDelfTemplateManagerClass();

        public TDelfTemplateManagerClass()
        {
            FInstanceTypeHandle = typeof(TDelfTemplateManager).TypeHandle;
        }
    }

    /// <summary>Class reference of TDelfTemplateDataSaver.</summary>
    [ComVisible(false), CLSCompliant(false)]
    public class TDelfTemplateDataSaverClass : __na21253d601aa31a4612b438b
    {
        public static readonly TDelfTemplateDataSaverClass Instance = new TDelfTemplateDataSaverClass();

        public TDelfTemplateDataSaverClass()
        {
            FInstanceTypeHandle = typeof(TDelfTemplateDataSaver).TypeHandle;
        }
    }

    public partial class TDelfFormTemplateDataSaver
    {
        /// <summary>Class reference of TDelfFormTemplateDataSaver (its class methods take it).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public class dx : TDelfTemplateDataSaverClass
        {
            /// <summary>
            /// The new keyword hides the base Instance, so dx.Instance has type dx and its handle
            /// names the form data saver, not TDelfTemplateDataSaver.
            /// </summary>
            public static new readonly dx Instance = new dx();

            public dx()
            {
                FInstanceTypeHandle = typeof(TDelfFormTemplateDataSaver).TypeHandle;
            }
        }
    }
}
