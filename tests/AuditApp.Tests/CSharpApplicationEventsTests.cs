/*
 * Tests TCSharpMultiCaster's idle dispatch to its TCSharpApplicationEvents components. Done starts
 * true and passes by reference from handler to handler, so A's false is what B sees. Stop calls
 * nest and need as many Starts, while a Start without a pending Stop has no effect.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl;
using CSharpApplicationEventsUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class CSharpApplicationEventsTests
    {
        [Fact]
        public void IdleReachesEveryEventsComponentWithOneDoneFlagUnlessStopped()
        {
            TCSharpMultiCaster Caster = TCSharpMultiCaster.GetInstance();
            List<string> Calls = new List<string>();
            TCSharpApplicationEvents A = new TCSharpApplicationEvents(null);
            TCSharpApplicationEvents B = new TCSharpApplicationEvents(null);
            A.OnIdle += (object Sender, ref bool Done) => { Calls.Add("A" + Done); Done = false; };
            B.OnIdle += (object Sender, ref bool Done) => Calls.Add("B" + Done);
            Caster.IdleDispatcher(null, EventArgs.Empty);
            Assert.Equal(new[] { "ATrue", "BFalse" }, Calls);

            // Stops nest; extra starts do not cancel a later stop.
            Calls.Clear();
            Caster.Start();
            Caster.Stop();
            Caster.Stop();
            Caster.IdleDispatcher(null, EventArgs.Empty);
            Caster.Start();
            // One Start after two Stops still leaves dispatch stopped, so no handler runs.
            Caster.IdleDispatcher(null, EventArgs.Empty);
            Assert.Empty(Calls);
            Caster.Start();
            Caster.IdleDispatcher(null, EventArgs.Empty);
            // The second Start ends the stop, and both handlers run once.
            Assert.Equal(2, Calls.Count);
            Caster.Dispose();
        }
    }
}
