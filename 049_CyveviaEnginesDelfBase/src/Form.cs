using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>
    /// A form definition (named "B…") with its nodes, the instances created of it per root and
    /// the values of its attributes.
    /// </summary>
    public class Form : Section
    {
        public const int TagForm = 0;
        public const int TagInstance = 1;
        /// <summary>The attribute of an endless node that holds its number of rows.</summary>
        public const string RowCountName = "RowCount";

        public Section[] node = new Section[0];
        public int maxInstances;
        private readonly SortedSet<Tuple<int, int>> instances = new SortedSet<Tuple<int, int>>();
        private readonly Dictionary<string, Tuple<Value, bool>> values = new Dictionary<string, Tuple<Value, bool>>();

        public Form(string name, int maxInstances)
        {
            this.name = name;
            this.maxInstances = maxInstances;
            tag = TagForm;
        }

        /// <summary>Adds a node under the given parent node (-1 for the top of the form) and returns its number.</summary>
        public int add(Section section, int parentNo = -1)
        {
            section.nodeNo = node.Length;
            section.parent = parentNo;
            section.owner = this;
            Array.Resize(ref node, node.Length + 1);
            node[section.nodeNo] = section;
            return section.nodeNo;
        }

        public bool goodInstanceNo(int root, int inst)
        {
            return inst >= 0 && inst < maxInstances;
        }

        public bool hasInstance(int root, int inst)
        {
            return instances.Contains(Tuple.Create(root, inst));
        }

        internal bool hasInstances(int root)
        {
            return instances.Any(i => i.Item1 == root);
        }

        internal bool createInstance(int root, int inst)
        {
            if (!goodInstanceNo(root, inst) || hasInstance(root, inst))
                return false;
            instances.Add(Tuple.Create(root, inst));
            return true;
        }

        /// <summary>The instance numbers of the form in the root, lowest first.</summary>
        public int[] instancesOf(int root)
        {
            return instances.Where(i => i.Item1 == root).Select(i => i.Item2).ToArray();
        }

        /// <summary>Deletes an instance with its values; false when there is no such instance.</summary>
        public bool deleteInstance(int root, int inst)
        {
            if (!instances.Remove(Tuple.Create(root, inst)))
                return false;
            string prefix = root + " " + inst + " ";
            foreach (string key in values.Keys.Where(k => k.StartsWith(prefix, StringComparison.Ordinal)).ToList())
                values.Remove(key);
            return true;
        }

        /// <summary>Gives an instance another free number, its values with it; false when the old one is missing or the new one taken or out of range.</summary>
        public bool renumberInstance(int root, int oldInst, int newInst)
        {
            if (!hasInstance(root, oldInst) || !goodInstanceNo(root, newInst) || hasInstance(root, newInst))
                return false;
            string prefix = root + " " + oldInst + " ";
            foreach (string key in values.Keys.Where(k => k.StartsWith(prefix, StringComparison.Ordinal)).ToList())
            {
                values[root + " " + newInst + " " + key.Substring(prefix.Length)] = values[key];
                values.Remove(key);
            }
            instances.Remove(Tuple.Create(root, oldInst));
            instances.Add(Tuple.Create(root, newInst));
            return true;
        }

        /// <summary>
        /// Inserts an empty row at the given row of an endless node: the values of that row and the
        /// rows after it move one row down, and the row count grows by one.
        /// </summary>
        public void insertRow(int root, int inst, int endlessNo, int row)
        {
            List<int> attrs = node.Where(n => n.nodeNo != endlessNo && endlessOf(n.nodeNo) == node[endlessNo]).Select(n => n.nodeNo).ToList();
            foreach (int attr in attrs)
            {
                string prefix = root + " " + inst + " " + attr + " ";
                List<int> rows = values.Keys.Where(k => k.StartsWith(prefix, StringComparison.Ordinal))
                    .Select(k => int.Parse(k.Substring(prefix.Length))).Where(r => r >= row).OrderByDescending(r => r).ToList();
                foreach (int r in rows)
                {
                    values[prefix + (r + 1)] = values[prefix + r];
                    values.Remove(prefix + r);
                }
            }
            Section rowCount = node.FirstOrDefault(n => n.parent == endlessNo && n.name == RowCountName);
            if (rowCount != null)
            {
                Value count;
                bool countLocked;
                getValue(root, inst, rowCount.nodeNo, -1, out count, out countLocked);
                values[root + " " + inst + " " + rowCount.nodeNo + " -1"] = Tuple.Create((Value)new ValueInt((count.Undefined || count.Nothing ? 0 : count.Int) + 1), true);
            }
        }

        internal void getValue(int root, int inst, int attr, int row, out Value value, out bool locked)
        {
            row = tableRow(attr, row);
            Tuple<Value, bool> cell;
            if (values.TryGetValue(root + " " + inst + " " + attr + " " + row, out cell))
            {
                value = cell.Item1;
                locked = cell.Item2;
            }
            else
            {
                value = ValueUndefined.valueUndefined;
                locked = false;
            }
        }

        internal void setValue(int root, int inst, int attr, int row, Value value, bool locked)
        {
            row = tableRow(attr, row);
            values[root + " " + inst + " " + attr + " " + row] = Tuple.Create(value, locked);
            // A value in an endless row makes the table at least that long.
            Section endless = endlessOf(attr);
            if (endless != null && row >= 0)
            {
                Section rowCount = node.FirstOrDefault(n => n.parent == endless.nodeNo && n.name == RowCountName);
                if (rowCount != null)
                {
                    Value count;
                    bool countLocked;
                    getValue(root, inst, rowCount.nodeNo, -1, out count, out countLocked);
                    if (count.Undefined || count.Nothing || count.Int < row + 1)
                        values[root + " " + inst + " " + rowCount.nodeNo + " -1"] = Tuple.Create((Value)new ValueInt(row + 1), true);
                }
            }
        }

        // The row count belongs to the table, not to its rows: it is kept at row -1 whatever row it is asked at.
        private int tableRow(int attr, int row)
        {
            Section n = node[attr];
            return n.name == RowCountName && n.parent >= 0 && node[n.parent].tag == Group.TagEndless ? -1 : row;
        }

        private Section endlessOf(int nodeNo)
        {
            for (int p = node[nodeNo].parent; p >= 0; p = node[p].parent)
                if (node[p].tag == Group.TagEndless)
                    return node[p];
            return null;
        }

        /// <summary>The node's path inside the form, with the row after its endless node when row is not -1.</summary>
        internal string relativePath(int nodeNo, int row)
        {
            List<string> tokens = new List<string>();
            for (int n = nodeNo; n >= 0; n = node[n].parent)
            {
                if (row >= 0 && node[n].tag == Group.TagEndless)
                    tokens.Insert(0, row.ToString());
                tokens.Insert(0, node[n].name);
            }
            return string.Join(" ", tokens);
        }

        /// <summary>Finds the node whose path inside the form is the given text; attr is -1 when none is.</summary>
        internal void findNode(string path, out int attr, out int row)
        {
            attr = -1;
            row = -1;
            for (int n = 0; n < node.Length; n++)
            {
                if (relativePath(n, -1) == path)
                {
                    attr = n;
                    return;
                }
                Section endless = node[n].tag == Group.TagEndless ? node[n] : endlessOf(n);
                if (endless == null)
                    continue;
                string prefix = relativePath(endless.nodeNo, -1) + " ";
                string suffix = relativePath(n, -1).Substring(prefix.Length - 1);
                if (path.StartsWith(prefix, StringComparison.Ordinal) && path.EndsWith(suffix, StringComparison.Ordinal) && path.Length > prefix.Length + suffix.Length)
                {
                    int r;
                    if (int.TryParse(path.Substring(prefix.Length, path.Length - prefix.Length - suffix.Length), out r) && r >= 0)
                    {
                        attr = n;
                        row = r;
                        return;
                    }
                }
            }
        }

        /// <summary>The children of a node (-1: the form's top) as parameters tagged with their kind.</summary>
        internal BArg listChildren(BArg arg, int parentNo)
        {
            BArg result = new BArg(null, arg.command, arg.getMeta());
            bool endless = parentNo >= 0 && node[parentNo].tag == Group.TagEndless;
            foreach (Section child in node.Where(n => n.parent == parentNo))
            {
                // The row count belongs to the table, not to its rows.
                if (endless && child.name == RowCountName)
                    continue;
                result.appendParam(new BParam(arg.Package, new Meta(arg.root, arg.form, child.nodeNo, arg.inst, arg.row, (sbyte)child.tag), null, null, false));
            }
            return result;
        }

        public override BArg execCmd(BArg arg, object env)
        {
            if (arg.command != CmdListChildren)
                return BArg.FAIL;
            if (arg.inst >= 0)
                return listChildren(arg, -1);
            BArg result = new BArg(null, arg.command, arg.getMeta());
            foreach (Tuple<int, int> i in instances.Where(i => i.Item1 == arg.root))
                result.appendParam(new BParam(arg.Package, new Meta(arg.root, arg.form, -1, i.Item2, -1, TagInstance), null, null, false));
            return result;
        }
    }
}
