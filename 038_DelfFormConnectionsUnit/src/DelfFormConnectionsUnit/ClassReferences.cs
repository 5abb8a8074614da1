/*
 * Declares the class references of TDelfConnections and TFieldConnection. Each holds its class's
 * type handle and has one shared Instance.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace DelfFormConnectionsUnit
{
    /// <summary>Class reference of TDelfConnections (its class methods take it).</summary>
    [ComVisible(false), CLSCompliant(false)]
    public class fb : __na21253d601aa31a4612b438b
    {
        /// <summary>
        /// Built once, when the class is first used, and then shared.
        /// </summary>
        public static readonly fb Instance = new fb();

        public fb() : base(typeof(TDelfConnections).TypeHandle) { }
    }

    /// <summary>Class reference of TFieldConnection.</summary>
    [ComVisible(false), CLSCompliant(false)]
    public class ez : __na21253d601aa31a4612b438b
    {
        public static readonly ez Instance = new ez();

        public ez() : base(typeof(TFieldConnection).TypeHandle) { }
    }
}
