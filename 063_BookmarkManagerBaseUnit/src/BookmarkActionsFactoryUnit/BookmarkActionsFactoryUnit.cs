/*
 * Runs this unit's setup once, from the static constructor. It first forces the static
 * constructors of the units it depends on. It then hands Finalization to the System unit as a
 * _FinalizeHandler and calls Initialization, which sets TBookmarkActionsFactory.FList to null.
 * Finalization later calls TBookmarkActionsFactory.DeletList.
 */
using System.Runtime.CompilerServices ;

using Borland.Delphi ;
using Borland.Vcl ;
using HelpSystemUnit;
using WordProcessorReportUnit;
using BookmarkManagerBaseUnit;
namespace BookmarkActionsFactoryUnit
{
    namespace Units
    {
        public sealed class BookmarkActionsFactoryUnit
        {
            /// <summary>
            /// Registered in the static constructor as the finalize handler. It releases the
            /// factory's list through TBookmarkActionsFactory.DeletList.
            /// </summary>
            public static void Finalization()
            {
                TBookmarkActionsFactory.DeletList();
            }
            public static void Initialization()
            {
                TBookmarkActionsFactory.FList = null;
            }
            static BookmarkActionsFactoryUnit()
            {
                {
                    RuntimeHelpers.RunClassConstructor(typeof( BookmarkActionsFactoryUnit ).TypeHandle);
                    // Forces the static constructors of the dependency units to run first, so
                    // their state exists before the handler is registered and Initialization runs.
                    RuntimeHelpers.RunClassConstructor(typeof( Borland.Delphi.Units.System ).TypeHandle);
                    RuntimeHelpers.RunClassConstructor(typeof( Borland.Vcl.Units.Classes ).TypeHandle);
                    RuntimeHelpers.RunClassConstructor(typeof( BookmarkManagerBaseUnit.Units.BookmarkManagerBaseUnit ).TypeHandle);
                    RuntimeHelpers.RunClassConstructor(typeof( Borland.Vcl.Units.SysUtils ).TypeHandle);
                    // Registers Finalization before calling Initialization.
                    Borland.Delphi.Units.System.__na72c6c8fc57917a5275fac75(new Borland.Delphi.Units._FinalizeHandler(Finalization));
                    Initialization();
                }
                
            }
        }
    }
}
