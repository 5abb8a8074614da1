/*
 * Provides static Enter, Leave and Debug logging hooks with empty bodies, so calling them has no
 * effect.
 */
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace DelfStorage
{
    class Log
    {

        public static void Enter(string S)
        {

        }

        public static void Leave(string s = "")
        {

        }

        public static void Debug(string s)
        {

        }
    }
}
