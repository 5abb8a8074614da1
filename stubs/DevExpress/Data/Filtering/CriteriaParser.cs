// Part of the stand-in for DevExpress.Data.Filtering (vendor library, not served): reads the text of CriteriaOperator.Parse.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
namespace DevExpress.Data.Filtering {
    /// <summary>
    /// Reads a criterion: fields bare or [bracketed]; values: numbers, True/False and 'text' ('' inside is a quote);
    /// comparisons =, &lt;&gt;, !=, &gt;, &lt;, &gt;=, &lt;=; F in (values); Contains(F, 'x') and StartsWith(F, 'x') (case-sensitive);
    /// not, and, or (binding in that order) and parentheses. Words are read in any case; any other form throws FormatException.
    /// </summary>
    class CriteriaParser {
        readonly string text;
        int pos;
        CriteriaParser(string text) { this.text = text; }
        /// <summary>
        /// Only the forms listed above are read here, so DevExpress criteria such as Between, Like,
        /// Is Null or #date# literals, which the DevExpress parser reads, throw FormatException in
        /// this stub.
        /// </summary>
        internal static CriteriaOperator Parse(string text) {
            var parser = new CriteriaParser(text);
            var criteria = parser.Or();
            parser.Skip();
            if(parser.pos < text.Length) throw parser.Error();
            return criteria;
        }
        CriteriaOperator Or() { return Group("Or", And); }
        CriteriaOperator And() { return Group("And", Not); }
        CriteriaOperator Group(string word, Func<CriteriaOperator> next) {
            var items = new List<CriteriaOperator> { next() };
            while(Word(word)) items.Add(next());
            if(items.Count == 1) return items[0];
            bool any = word == "Or";
            return new Node(f => any ? items.Any(m => m.Fit(f)) : items.All(m => m.Fit(f)), "(" + string.Join(" " + word + " ", items) + ")");
        }
        CriteriaOperator Not() {
            if(!Word("not")) return Comparison();
            var operand = Not();
            return new Node(f => !operand.Fit(f), "Not " + operand);
        }
        CriteriaOperator Comparison() {
            var left = Operand();
            if(Word("in")) {
                Expect("(");
                var values = new List<object>();
                do { object value; if(!TryValue(out value)) throw Error(); values.Add(value); } while(Symbol(","));
                Expect(")");
                var texts = values.All(v => v is string) ? new HashSet<string>(values.Cast<string>()) : null;
                return new Node(f => {
                    var v = left.Evaluate(f);
                    return texts != null && v is string s ? texts.Contains(s) : values.Any(m => BinaryOperator.Compare(v, m) == 0);
                }, left + " In (" + string.Join(", ", values.Select(Text)) + ")");
            }
            foreach(var op in new[] { "<>", "!=", ">=", "<=", "=", ">", "<" })
                if(Symbol(op)) return new BinaryOperator(left, op == "!=" ? "<>" : op, Operand());
            return left;
        }
        /// <summary>A value, a parenthesized criterion, a function or a field.</summary>
        CriteriaOperator Operand() {
            object value;
            if(TryValue(out value)) return new Node(f => value, Text(value));
            if(Symbol("(")) { var inner = Or(); Expect(")"); return inner; }
            string name;
            if(Symbol("[")) {
                int end = text.IndexOf(']', pos);
                if(end < 0) throw Error();
                name = text.Substring(pos, end - pos);
                pos = end + 1;
            } else {
                int start = pos;
                while(pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_')) pos++;
                if(pos == start) throw Error();
                name = text.Substring(start, pos - start);
                if(Symbol("(")) return Function(name);
            }
            return new Node(f => f(name), "[" + name + "]");
        }
        /// <summary>Contains(F, 'x') or StartsWith(F, 'x'), read after the opening parenthesis: whether F's text holds or starts with the text.</summary>
        CriteriaOperator Function(string name) {
            Func<string, string, bool> test;
            // Only Contains and StartsWith are known here, so other DevExpress criteria functions
            // such as Len, Upper or Iif throw FormatException in this stub.
            if(name.Equals("Contains", StringComparison.OrdinalIgnoreCase)) test = (s, x) => s.IndexOf(x, StringComparison.Ordinal) >= 0;
            else if(name.Equals("StartsWith", StringComparison.OrdinalIgnoreCase)) test = (s, x) => s.StartsWith(x, StringComparison.Ordinal);
            else throw Error();
            var field = Operand();
            Expect(",");
            var part = Operand();
            Expect(")");
            return new Node(f => {
                var s = field.Evaluate(f)?.ToString();
                var x = part.Evaluate(f)?.ToString();
                return s != null && x != null && test(s, x);
            }, name + "(" + field + ", " + part + ")");
        }
        /// <summary>Reads a number, True/False or 'text' when one is next.</summary>
        bool TryValue(out object value) {
            Skip();
            value = null;
            if(pos < text.Length && text[pos] == '\'') {
                var s = new StringBuilder();
                while(true) {
                    int end = text.IndexOf('\'', pos + 1);
                    if(end < 0) throw Error();
                    s.Append(text, pos + 1, end - pos - 1);
                    pos = end + 1;
                    if(pos >= text.Length || text[pos] != '\'') break;
                    s.Append('\'');
                }
                value = s.ToString();
            } else if(pos < text.Length && (IsDigit(pos) || text[pos] == '-' && pos + 1 < text.Length && IsDigit(pos + 1))) {
                int start = pos++;
                while(pos < text.Length && (IsDigit(pos) || text[pos] == '.')) pos++;
                decimal number;
                if(!decimal.TryParse(text.Substring(start, pos - start), NumberStyles.Number, CultureInfo.InvariantCulture, out number)) throw Error();
                value = number;
            } else if(Word("True")) value = true;
            else if(Word("False")) value = false;
            else return false;
            return true;
        }
        static string Text(object value) {
            if(value is string s) return "'" + s.Replace("'", "''") + "'";
            if(value is bool b) return b ? "True" : "False";
            return ((decimal)value).ToString(CultureInfo.InvariantCulture);
        }
        bool IsDigit(int at) { return text[at] >= '0' && text[at] <= '9'; }
        void Skip() { while(pos < text.Length && char.IsWhiteSpace(text[pos])) pos++; }
        bool Symbol(string symbol) {
            Skip();
            if(string.CompareOrdinal(text, pos, symbol, 0, symbol.Length) != 0) return false;
            pos += symbol.Length;
            return true;
        }
        /// <summary>Reads the word (any case) when it is next and not the start of a longer name.</summary>
        bool Word(string word) {
            Skip();
            int end = pos + word.Length;
            if(end > text.Length || string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            if(end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_')) return false;
            pos = end;
            return true;
        }
        void Expect(string symbol) { if(!Symbol(symbol)) throw Error(); }
        FormatException Error() { return new FormatException("The criterion cannot be read at position " + pos + ": " + text); }

        /// <summary>A criterion or operand read: its value for a row computed from the row's fields, and its text.</summary>
        sealed class Node : CriteriaOperator {
            readonly Func<Func<string, object>, object> evaluate;
            readonly string text;
            public Node(Func<Func<string, object>, object> evaluate, string text) { this.evaluate = evaluate; this.text = text; }
            internal override object Evaluate(Func<string, object> field) { return evaluate(field); }
            public override string ToString() { return text; }
        }
    }
}
