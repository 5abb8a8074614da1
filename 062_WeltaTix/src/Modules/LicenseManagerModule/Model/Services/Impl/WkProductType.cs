/*
 * Bit-flag products, each a separate power of two, so several combine by bitwise OR; None sets no
 * bits.
 */
namespace WeltaTix.Modules.LicenseManagerModule.Model.Services.Impl
{
    using System;

    [Flags]
    public enum WkProductType
    {
        None = 0,
        BureauStd = 1,
        BureauExpress = 2,
        BureauPremium = 4,
        Audit = 8,
        Nova = 16,
        CoB = 32,
        TeamWorkStd = 64,
        TeamWorkPlus = 128
    }
}
