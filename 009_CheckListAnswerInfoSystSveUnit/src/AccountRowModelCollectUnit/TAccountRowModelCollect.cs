using System;
using System.Runtime.InteropServices;
using MvModelUnit;

namespace AccountRowModelCollectUnit
{
    /// <summary>Collects the accounts of posts into the models the work papers show.</summary>
    [Borland.Delphi.TUnitName("AccountRowModelCollectUnit")]
    public class TAccountRowModelCollect
    {
        /// <summary>The class reference of TAccountRowModelCollect (its class methods take it as Self).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class ic : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly ic brp = new ic();

            public ic() : base(typeof(TAccountRowModelCollect).TypeHandle)
            {
            }
        }

        /// <summary>
        /// The account grid of the post PostId: its accounts' summed closing balance of this year ("periodendsum-floatedit")
        /// and of the year before ("periodstartsum-floatedit"). The post account types say which rows the post's accounts
        /// are looked for in (a post is a row of the balance sheet or the income statement either way).
        /// </summary>
        public static TMd CreateAccountGridModel(ic Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ReTypes.TPostAccountTypeSet AccountTypes, string PostId)
        {
            TMd Result = new TMd("account-grid");
            double EndSum = 0, StartSum = 0;
            AccountUnit.IAccountList Accounts = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).PostAccountList.GetAccountList(PostId);
            for (int I = 0; Accounts != null && I < Accounts.GetAccountCount(); I++)
            {
                EndSum += Accounts.GetAccount(I).GetUB(1);
                StartSum += Accounts.GetAccount(I).GetUB(2);
            }
            Result.AddModel(new TFloatMd("periodendsum-floatedit", EndSum), false);
            Result.AddModel(new TFloatMd("periodstartsum-floatedit", StartSum), false);
            return Result;
        }
    }
}
