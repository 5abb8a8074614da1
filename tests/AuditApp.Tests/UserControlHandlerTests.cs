/*
 * Checks who may set the status of navigation items. In a document that is not shared, any user
 * may. Once the document is shared and an access entry gives AA the planning item, AA is allowed
 * for that item alone. A list that also holds an item not given to AA is refused, and user BB, who
 * has no entry, is refused too.
 */
using System.Collections.Generic;
using AuditStorageUnit;
using MvNavigationTreeUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>Who may set the status of the navigation items (009 TUserControlHandler, as a signature asks it).</summary>
    public class UserControlHandlerTests
    {
        [Fact]
        public void InASharedFileAUserSetsTheStatusOnlyOfTheItemsGivenToTheUser()
        {
            TAuditStorageUnit Document = new TAuditStorageUnit();
            TItemMd Planning = new TItemMd("{P1}", "Planering", TItemType.itItem, TVisible.vsAlways);
            TItemMd Closing = new TItemMd("{C1}", "Avslutning", TItemType.itItem, TVisible.vsAlways);
            List<TItemMd> Both = new List<TItemMd> { Planning, Closing };

            // a document that is not shared: anyone may
            Assert.True(Document.UserControlHandler.UserIsAllowedToSetStatusOnNodes("AA", Both));

            Document.IsSharedFile = true;
            Document.AccessManager.Add("Planering", "{p1}", "AA", "");
            Assert.True(Document.UserControlHandler.UserIsAllowedToSetStatusOnNodes("AA", new List<TItemMd> { Planning }));
            // A single item not given to the user is enough to refuse the whole list.
            Assert.False(Document.UserControlHandler.UserIsAllowedToSetStatusOnNodes("AA", Both));
            Assert.False(Document.UserControlHandler.UserIsAllowedToSetStatusOnNodes("BB", new List<TItemMd> { Planning }));
        }
    }
}
