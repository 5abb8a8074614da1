/*
 * Keeps a row's set of small text icons in step with its InvDetail. AddFormat adds a keyed icon
 * when its condition holds and removes it when it does not, so repeated calls never duplicate a
 * key. Refsh handles the quota, percent, formula, group and reference marks. RefIcosLimitPrice
 * adds up or down arrows by evaluating a configured price formula against percent limits. Icons
 * are looked up by Key, and the first match is used.
 */
using DevExpress.Xpf.Grid;
using MahApps.Metro.IconPacks;
using Module.JalleRix.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Windows.Media;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using AlriVik.Resource;

namespace Module.JalleRix.Components.Inventory
{
    /// <summary>
    /// 定额费用，有无标志集合
    /// </summary>
    public class InvIconCollection : ObservableCollection<InvIcon>
    {
        public InvIconCollection(InvDetailItemNode p)
        {
            ParentNode = p;
        }

        /// <summary>
        /// The row's item, read from the node on each access.
        /// </summary>
        InvDetail Parent => ParentNode.Value as InvDetail;
        InvDetailItemNode ParentNode { get; set; }



        /// <summary>
        /// 移除
        /// </summary>
        /// <param name="key"></param>
        public void Remove(string key)
        {
            var c = this.FirstOrDefault(m => m.Key == key);
            if (c != null)
            {
                base.Remove(c);
            }
        }
        /// <summary>
        /// 存在与否
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public InvIcon Exists(string key)
        {
            return this.FirstOrDefault(m => m.Key == key);
        }

        public bool TryGet(string key, out InvIcon ii)
        {
            ii = Exists(key);
            return ii != null;
        }

        public void AddFormat(Func<object, bool> b, string key, SolidColorBrush brush = null)
        {
            // The predicate receives the collection itself, but the callers here ignore that
            // argument. It is evaluated up to twice per call.
            if (!b(this) && TryGet(key, out InvIcon ii))
            {
                base.Remove(ii);
            }
            if (b(this) && !TryGet(key, out ii))
            {
                // The icon image is the key text drawn with the given brush, or with null when
                // none is passed.
                var newIcon = new InvIcon() { Key = key, Ico = key.TextImage(brush) };
                Add(newIcon);
            }
        }
        /// <summary>
        /// 属性lambda表达式
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="property"></param>
        /// <returns></returns>
        public Func<T, object> GetLambda<T>(string property)
        {
            // Builds and compiles p => (object)p.property. Value-type results are boxed through
            // Convert because the lambda must return object, and an unknown property name makes
            // Expression.Property throw.
            var parameter = Expression.Parameter(typeof(T), "p");
            var body = Expression.Property(parameter, property);
            var converted = body.Type.IsValueType ? Expression.Convert(body, typeof(object)) : body as Expression;
            var lambda = Expression.Lambda<Func<T, object>>(converted, parameter);
            return lambda.Compile();
        }
        /// <summary>
        /// 刷新标志
        /// </summary>
        public void Refsh()
        {
            var cache = (ParentNode.DataView as DbDataCore).dbCache;
            var dataBase = (ParentNode.DataView as DbDataCore).DbBase;
            AddFormat(b => Parent.HasFounds, "定额");
            AddFormat(b => Parent.IsAmountPercent, "%");
            // The formula mark is shown when the change formula contains "A".
            AddFormat(b => Parent.ChangeFormula.Contains("A"), "式", Brushes.Orange);
            AddFormat(b => Parent.InvType == InvDetail.INVType.Group, "分组", Brushes.Orange);
            // The reference icon is handled outside AddFormat because its text includes the
            // referenced item's key code. Once added, it is kept as it is while the reference
            // remains.
            if (Parent.IsNotNullReference && !TryGet("套", out InvIcon _))
            {
                var newIcon = new InvIcon() { Key = "套", Ico = string.Format("套{0}", cache.Item<InvDetail>(Parent.Reference).KeyCode).TextImage() };
                Add(newIcon);
            }
            else if (!Parent.IsNotNullReference && TryGet("套", out InvIcon ii))
            {
                Remove(ii);
            }

        }
        public void RefIcosLimitPrice()
        {
            var cache = (ParentNode.DataView as DbDataCore).dbCache;
            var dataBase = (ParentNode.DataView as DbDataCore).DbBase as DbProject;
            // Each name taken from LimitFormat is read from the item by reflection, in order, and
            // the values fill the placeholders of the formula string.
            List<object> keyValues = dataBase.PConfig.LimitFormat.SplitOperationIgnoreNumber().Select(m => Parent.GetType().GetProperty(m).GetValue(Parent)).ToList();
            var lmstr = dataBase.PConfig.LimitFormat.FormulaToPlaceholder();
            var formula = string.Format(lmstr, keyValues.ToArray());
            // The evaluated result is scaled by 100 and compared with the configured percent
            // limits. No arrow is shown unless both the limit price and the price are positive, and
            // never when the rate is zero.
            AddFormat(b => { if (Parent.LimitPrice > 0 && Parent.Price > 0) { decimal rate = formula.Eval(4) * 100; return rate != 0 && rate > dataBase.PConfig.LimitPriceUp; } return false; }, "↑", SolidColor.Red);
            // Example: a result of -0.08 becomes -8, which shows the down arrow when
            // LimitPriceDown is -5.
            AddFormat(b => { if (Parent.LimitPrice > 0 && Parent.Price > 0) { decimal rate = formula.Eval(4) * 100; return rate != 0 && rate < dataBase.PConfig.LimitPriceDown; } return false; }, "↓", SolidColor.Green);
        }


    }
}
