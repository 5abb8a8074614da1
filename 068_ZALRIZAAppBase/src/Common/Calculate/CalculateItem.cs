/*
 * Computes the amount of one resource line within an inventory item. Its formula is evaluated
 * against the line's amount, scaled by the parent item's amount, then multiplied by the Fee
 * modifier that matches its type.
 */
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;
using Newtonsoft.Json;
namespace ZALRIZA.AppBase.Common.Calculate
{
    public class CalculateItem {
        public CalculateInvFound Found { get;set; }
        public CalculateItem(CalculateInvFound found) {
            Found = found;
        }
        public ICalItem Item { get;set; }
        public string RcjCode { get; set; }
        public decimal SubAmount => Item.ChangeFormula.Eval(Item.Amount)*Found.Item.Amount;
        public decimal EvalAmount {
            get
            {
                decimal subAmount = Item.ChangeFormula.Eval(Item.Amount) * Found.Item.Amount;
                // Manual and FQT lines use the labour altitude plus RGModulus, Material and Assort
                // use CLModulus, and Machine and Semi use JXModulus. Any other type yields zero.
                switch (Item.MMMSA)
                {
                    case MMMSA.Manual:
                        // AltitudeRG and RGModulus are concatenated into one expression string
                        // before being evaluated.
                        return subAmount * $"{Found.dbProject.PConfig.AltitudeRG}{Found.Fee.RGModulus}".Eval();
                    case MMMSA.Material:
                    case MMMSA.Assort:
                        return subAmount * Found.Fee.CLModulus.Eval();
                    case MMMSA.Machine:
                    case MMMSA.Semi:
                        // The machine lookup uses this object's RcjCode property rather than the
                        // Item's. An unset code, or no cached machine, means no altitude factor is
                        // applied.
                        if (Found.DbCache.Item<RcjMachine>(RcjCode)?.UseAltitude??false)
                        {
                            return subAmount * $"{Found.dbProject.PConfig.AltitudeJX}{Found.Fee.JXModulus}".Eval();
                        }
                        return subAmount * Found.Fee.JXModulus.Eval();
                    case MMMSA.FQT:
                        return subAmount * $"{Found.dbProject.PConfig.AltitudeRG}{Found.Fee.RGModulus}".Eval();
                }
                return decimal.Zero;
            }
        }
    }
}
