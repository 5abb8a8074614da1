/*
 * Numbers a flat, ordered sequence of items as an outline, with one CodeEdit per level. The static
 * UseCode walks the items once and keeps the last numbered item for each level. A shallower item
 * makes it forget the deeper levels. For each item it hands the item, its previous sibling and its
 * level's format to the caller's apply delegate, which writes the code.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALRIZA.AppBase.Model.WandH
{
    /// <summary>
    /// 分级编号：每级一个 CodeEdit，按级依次编号，上级换行后下级重新编号
    /// </summary>
    public class LevelCodeGenerate
    {
        /// <summary>默认各级格式为“1.1”式（十级）</summary>
        public LevelCodeGenerate() : this(CodeEdit.Factor("1.1", 10)) { }

        public LevelCodeGenerate(List<CodeEdit> codeSource)
        {
            // The list is kept, not copied, so InitCodeSource rebuilds it in place for whoever
            // passed it in.
            CodeSource = codeSource;
        }

        /// <summary>各级的编号格式</summary>
        public List<CodeEdit> CodeSource { get; }

        /// <summary>级间分隔符（Append 所设；编号本身按各级格式书写，不读它）</summary>
        public string Separator { get; private set; }

        /// <summary>按样式（如“1.1”）重建各级格式，返回各级格式</summary>
        public List<CodeEdit> InitCodeSource(string pattern, int levels)
        {
            CodeSource.Clear();
            CodeSource.AddRange(CodeEdit.Factor(pattern, levels));
            return CodeSource;
        }

        public void Append(string separator)
        {
            Separator = separator;
        }

        /// <summary>按本对象的各级格式依次编号（级取项的 Level）</summary>
        public void UseCode<T>(IEnumerable<T> items, Action<T, T, CodeEdit> apply) where T : class, IIdPid
        {
            UseCode(CodeSource, items, apply);
        }

        /// <summary>依次编号，级取项的 Level（1起）</summary>
        public static void UseCode<T>(List<CodeEdit> codes, IEnumerable<T> items, Action<T, T, CodeEdit> apply) where T : class, IIdPid
        {
            // Item levels start at 1, while the general overload works from 0, hence v.Level - 1.
            UseCode(codes, items, apply, null, null, v => v.Level - 1);
        }

        /// <summary>
        /// 依次为各项编号：level 给出项的级（0起），apply 收到当前项、同级的上一项（无则null）与该级的格式；
        /// filter 为 false 的项不编号；没有格式的级不编号
        /// </summary>
        public static void UseCode<T>(List<CodeEdit> codes, IEnumerable<T> items, Action<T, T, CodeEdit> apply, Func<T, bool> filter, Action<T> completed, Func<T, int> level) where T : class
        {
            var previous = new Dictionary<int, T>();
            foreach (var item in items)
            {
                if (filter != null && !filter(item)) continue;
                int lvl = level(item);
                // Take the levels 0, 1, 1, 0, 1: the second level-0 item drops the stored level-1
                // item, so the last item gets a null previous sibling and its numbering restarts.
                foreach (var deeper in previous.Keys.Where(k => k > lvl).ToList()) previous.Remove(deeper);
                var code = codes?.FirstOrDefault(c => c.Level - 1 == lvl);
                // An item whose level has no format is neither stored as a previous sibling nor
                // passed to completed.
                if (code == null) continue;
                T prev;
                previous.TryGetValue(lvl, out prev);
                apply(item, prev, code);
                previous[lvl] = item;
                completed?.Invoke(item);
            }
        }
    }
}
