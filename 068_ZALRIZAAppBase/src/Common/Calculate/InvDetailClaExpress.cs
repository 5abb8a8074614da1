/*
 * Links inventory detail rows whose ChangeFormula refers to other rows by an "A" plus number
 * token, using the project's shared cache. CreateSuperFormula parses a row's formula into
 * referenced tokens, validates them, resolves them to row IDs and builds a {n} template. RefAmount
 * fills that template with the referenced rows' Total values and evaluates it. NewTreeSuperFormula
 * places formula rows under the rows they reference. The Ref sequences are deferred LINQ queries,
 * so each enumeration reads the cache again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.Common.Calculate {
    public static class InvDetailClaExpress {
        private static ProjectBase ProjectBase => ProjectBase.Instance;

        private static DbProject DbProject => ProjectBase.DbProject;

        private static DbCache DbCache => DbProject.dbCache;

        /// <summary>以编码为键的直接访问集合</summary>
        public static Dictionary<string, InvDetail> KeyCodeMap =>
            DbCache.Items<InvDetail>()
                .Where(m => !string.IsNullOrEmpty(m.KeyCode))
                .ToDictionary(m => m.KeyCode.ToLower(), m1 => m1);

        /// <summary>构建树</summary>
        public static TreeNode<InvDetail> NewTreeSuperFormula() {
            return TreeNodeFoactor.NewTree(DbCache.Items<InvDetail>(), m => !m.HasA, _NewTree1);
        }

        private static void _NewTree1(TreeNode<InvDetail> parent, IEnumerable<InvDetail> sours) {
            // A formula row goes under every parent whose ID it references. Its SuperFormula is
            // rebuilt on each visit and stored in Tag.
            foreach (var o in sours.Where(m => m.HasA)) {
                var sf = CreateSuperFormula(o);

                if (sf.RefIds.Contains(parent.Value.ID)) {
                    var p1 = parent.AddChild(o);
                    p1.Tag = sf;
                    _NewTree1(p1, sours);
                }
            }
        }

        public static SuperFormula CreateSuperFormula(InvDetail row) {
            var sf = new SuperFormula(row) {
                RefAIds = row.ChangeFormula.SplitOperationIgnoreNumber()
            };
            // On error RefIds is emptied, so the row never attaches in the tree, and Error stays
            // set.
            if (CheckFormula1(row, DbCache, sf).HasError) {
                sf.RefIds = Enumerable.Empty<string>();
                return sf;
            }

            if (row.HasASum) {
                var sumsrc = GetIds(row.ChangeFormula).Select(m => NoA(m));
                // Two ids mean a range: "sum(A3:A7)" covers every row whose ODR lies between the
                // ODR values of rows 3 and 7.
                if (sumsrc.Count() == 2) {
                    var bd = sf.RefAIds.Select(m => DbCache.Item<InvDetail>(NoA(m)).ODR);
                    IEnumerable<string> re =
                        Enumerable.Range(bd.Min(), bd.Max() - bd.Min() + 1).Select(i => UseA(i.ToString())).ToList();
                    var rss = DbCache.Items<InvDetail>(m => m.ODR >= bd.Min() && m.ODR <= bd.Max());
                    rss = rss.TopNode_In_GivenSet();
                    sf.RefIds = rss.Select(m => m.ID);
                    // The greedy regex replaces the whole sum(...) with "A<id>+A<id>...".
                    // Placeholders are numbered in order of first appearance, matching RefIds
                    // order, so IDs 3, 4 and 5 give "{0}+{1}+{2}".
                    sf.IdFormula =
                        Regex.Replace(row.ChangeFormula, "sum\\(.*\\)", string.Join("+", sf.RefIds.Select(m => UseA(m))))
                            .FormulaToPlaceholder();
                }
                else if (sumsrc.Count() == 1) {
                    sf.RefIds = sf.RefAIds.Select(code => DbCache.Item<InvDetail>(NoA(code)).ID);
                    sf.IdFormula = Regex.Replace(row.ChangeFormula, "sum\\(.*\\)", string.Join("+", sf.RefIds.Select(m => UseA(m))))
                        .FormulaToPlaceholder();
                }
            }

            if (string.IsNullOrEmpty(sf.IdFormula)) {
                // Without a sum, each token maps to its row ID, or to null if the row is missing.
                sf.RefIds = sf.RefAIds.Select(code => DbCache.Item<InvDetail>(NoA(code))?.ID);
                sf.IdFormula = row.ChangeFormula.FormulaToPlaceholder();
            }


            return sf;
        }

        public static SuperFormula CheckFormula(InvDetail row, DbCache cache, SuperFormula sf) {
            var re1 = sf.RefIds.Where(f => cache.Item<InvDetail>(f) == null);
            // Self-reference is reported before missing rows. Each check returns the same instance
            // with Error set.
            if (sf.RefIds.Contains(row.ID)) {
                sf.Error = $"{row.KeyCode}循环引用自身";
                return sf;
            }

            if (re1.Count() > 0) {
                sf.Error = "引用了不存在的编号";
                return sf;
            }

            if (row.HasASum) {
                // A sum over any ancestor of the row is rejected.
                var refMe = DbProject.TreeParents_Every_Level_IDPID(row).Select(m => m.ID).Where(m => sf.RefIds.Contains(m));
                if (refMe.Count() > 0)
                    sf.Error = $"sum了自身的父节点导致循环引用，修改层级或公式";
            }

            return sf;
        }

        public static SuperFormula CheckFormula1(InvDetail row, DbCache cache, SuperFormula sf) {
            var re1 = sf.RefAIds.Where(f => cache.Item<InvDetail>(NoA(f)) == null);
            // Both sides are compared with 'a' removed, so "A5" matches ID "5".
            if (sf.RefAIds.Any(f => NoA(f) == NoA(row.ID))) {
                sf.Error = $"{row.KeyCode}循环引用自身";
                return sf;
            }

            if (re1.Count() > 0) {
                sf.Error = "引用了不存在的编号";
                return sf;
            }

            return sf;
        }

        /// <summary>从公示中取出所以的id</summary>
        public static IEnumerable<string> GetIds(string format) {
            // Matching is case-insensitive, and matches keep their written case: "a3+A12" gives
            // "a3" and "A12".
            return Regex.Matches(format, "a\\d+", RegexOptions.IgnoreCase).Cast<Match>().Select(m => m.Value);
        }

        public static Func<string, bool> StrHasA = str => str.ToLower().Contains("a");
        /// <summary>
        /// Lowercases the text and removes every 'a', so "A12" becomes "12". Null stays null.
        /// </summary>
        public static Func<string, string> NoA = r => r?.ToLower().Replace("a", "");
        /// <summary>
        /// Works the other way: "12" becomes "A12".
        /// </summary>
        public static Func<string, string> UseA = r => "A" + r;

        public class SuperFormula {
            public SuperFormula(InvDetail row) => Origin = row;

            public InvDetail Origin { get; }
            public string Error { get; set; }
            public bool HasError => !string.IsNullOrEmpty(Error);

            /// <summary>含有对应公式的id{0}，可用{n}替换对应行号</summary>
            public string IdFormula { get; set; }

            /// <summary>引用的节点编号id</summary>
            public IEnumerable<string> RefAIds { get; set; }

            /// <summary>引用的节点编号id</summary>
            public IEnumerable<string> RefIds { get; set; }
            /// <summary>公式转换引用量</summary>
            public decimal RefAmount() {
                try {
                    if (Origin.HasA) {
                        // Example: IdFormula "{0}+{1}*2" with totals 10 and 3 becomes "10+3*2",
                        // which is 16. A missing row counts as 0.
                        object[] refSource = RefIds.Select(m => _Total(m)).ToArray();
                        return string.Format(IdFormula, refSource).Eval();
                    }

                    return Origin.EvalAmount;
                } catch {
                    // Any failure, such as a placeholder beyond the RefIds count or an invalid
                    // expression, falls back to EvalAmount.
                    return Origin.EvalAmount;
                }
            }

            private static object _Total(string id) => InvDetailClaExpress.DbCache.Item<InvDetail>(id)?.Total ?? 0m;
        }
    }
}
