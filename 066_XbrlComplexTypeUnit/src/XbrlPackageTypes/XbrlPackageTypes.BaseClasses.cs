/*
 * Declares the common base object and an iterate-callbacks class, each with a parameterless
 * constructor.
 */
using Borland.Vcl;

namespace XbrlPackageTypes
{
    public class TXbrlIterateCallbacks
    {
        public TXbrlIterateCallbacks(
            )
        {
        }
    }

    public class TXbrlBaseObject
    {
        public TXbrlBaseObject(
            )
        {
           
        }
    }
}
