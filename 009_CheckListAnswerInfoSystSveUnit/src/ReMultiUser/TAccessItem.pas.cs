/*
 * Nested class ez stands in for TAccessItem, which is IDisposable. It records the type handle and
 * keeps one ez in bro. Its factory builds a TAccessItem for its owner.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace ReMultiUser
{
    [Borland.Delphi.TUnitName("ReMultiUser")]
    public partial class TAccessItem : System.IDisposable
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class ez : __na21253d601aa31a4612b438b
        {
            
            public ez()
            {
                FInstanceTypeHandle = typeof(TAccessItem).TypeHandle;
            }
            
            static ez()
            {
                bro = new ez();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccessItem).TypeHandle);
            }

            /// <summary>
            /// Passes the owning TAccessManager, then the topic name and guid, then the user name
            /// and guid, straight to the constructor in that order.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307(TAccessManager AOwner, string ATopicName, string ATopicGuid, string AUserName, string AUserGuid)
            {
                return new TAccessItem(AOwner, ATopicName, ATopicGuid, AUserName, AUserGuid);
            }
        }
    }
}
