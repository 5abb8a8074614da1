/*
 * Builds a small item tree and checks that CallbackOnSubtree calls back on each item, each parent
 * before its children, and does nothing for a null root.
 */
using System.Collections.Generic;
using AuditTreeHelperUnit;
using MvNavigationTreeUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class AuditTreeHelperUnitTests
    {
        [Fact]
        public void CallbackOnSubtree_VisitsEachItemParentFirst()
        {
            TItemMd Root = new TItemMd("{R}", "", TItemType.itemStandard, TVisible.vsAlways);
            TItemMd A = (TItemMd)Root.AddModel(new TItemMd("{A}", "", TItemType.itItem, TVisible.vsAlways), false);
            A.AddModel(new TItemMd("{A1}", "", TItemType.itItem, TVisible.vsAlways), false);
            Root.AddModel(new TItemMd("{B}", "", TItemType.itItem, TVisible.vsAlways), false);
            List<string> Seen = new List<string>();

            // The expected order R, A, A1, B shows depth-first order: A's child is visited before
            // A's sibling B.
            TAuditTreeHelper.CallbackOnSubtree(Root, Item => Seen.Add(Item.Id));
            // A null root makes no callback, so "nil" never reaches the list.
            TAuditTreeHelper.CallbackOnSubtree(null, Item => Seen.Add("nil"));

            Assert.Equal(new[] { "{R}", "{A}", "{A1}", "{B}" }, Seen);
        }
    }
}
