/*
 * Parses an expression text once into a tree of nodes and evaluates that tree on demand against a
 * data provider. The Expr setter runs TParser, which walks the Levels table from OR down to * and
 * /, then unary operators and primaries, and keeps the resulting TNode tree in FRoot. Evaluate
 * calls Eval down the tree. Each TAddressNode reads its value through AddressValue, which uses
 * FDataProvider and the FAddresses list and normalises the value to the language's types. The
 * static helpers AsNumber, AsBoolean, Compare and IsEmpty apply the typing rules: an undefined
 * value takes the other side's type, and a type mismatch raises EConvertError.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Borland.Delphi;
using Borland.Vcl;
using CyveviaAddressInterfaceUnit;
using DataProviderInterfaceUnit;

namespace CyveviaReportExprEvalUnit
{
    /// <summary>
    /// The report's expression language, the one the document generator's section conditions are written in (and the
    /// report compiler reads): 'text', numbers (a point for decimals), [n] for the n-th of the expression's addresses
    /// (read from its data provider), parentheses, the operators OR, AND, XOR, = &lt;&gt;, &lt; &lt;= &gt; &gt;=, + -,
    /// * /, and NOT and the sign (from the loosest binding to the tightest), and the functions empty(x),
    /// date(year, month, day) and time(hour, minute, second). A value is a number (double), a text, a yes/no, a date
    /// or undefined (nil: an address without a value), which takes the other side's type in an operation.
    /// The text is parsed when it is set: a text that is no expression raises EConvertError; the empty text is the
    /// empty expression, whose value is undefined.
    /// </summary>
    [TUnitName("CyveviaReportExprEvalUnit")]
    public partial class TCyveviaReportExprEval
    {
        /// <summary>
        /// FExpr only changes together with FRoot, after a successful parse.
        /// </summary>
        internal string FExpr = "";
        internal TNode FRoot;
        internal IDataProvider FDataProvider;
        /// <summary>
        /// The parser never fills this list; it accepts any [n], and the index is checked against
        /// this list only when the address is evaluated.
        /// </summary>
        internal readonly List<ICyveviaAddress> FAddresses = new List<ICyveviaAddress>();

        public TCyveviaReportExprEval(string aExpr, IDataProvider aDataProvider)
        {
            FDataProvider = aDataProvider;
            // Setting Expr parses the text at once, so a text that is no expression makes the
            // constructor itself raise EConvertError.
            Expr = aExpr;
        }

        /// <summary>The expression's text; setting it parses it.</summary>
        public string Expr
        {
            get { return FExpr; }
            set
            {
                string Text = value ?? "";
                // The text is parsed into a local first, so when TParser raises, FExpr and FRoot
                // keep the previous expression; a null text is read as the empty one.
                TNode Root = new TParser(Text).ParseAll();
                FExpr = Text;
                FRoot = Root;
            }
        }

        /// <summary>Where the expression's addresses read their values.</summary>
        public IDataProvider DataProvider
        {
            get { return FDataProvider; }
            // Changing the provider needs no new parse; the next Evaluate reads from the new
            // provider.
            set { FDataProvider = value; }
        }

        /// <summary>The addresses [0], [1] ... of the text name.</summary>
        public List<ICyveviaAddress> Addresses
        {
            get { return FAddresses; }
        }

        /// <summary>The expression's value: a double, a string, a bool, a DateTime, or nil (undefined).</summary>
        public object Evaluate()
        {
            // A null root (empty text, or after Free) gives undefined; otherwise the whole tree is
            // evaluated again on each call, so the addresses are read afresh every time.
            return FRoot == null ? null : FRoot.Eval(this);
        }

        /// <summary>The value as a condition: true only for a yes; an undefined value is no; another type is an error.</summary>
        public bool EvaluateAsBoolean()
        {
            object Value = Evaluate();
            if (Value == null)
                return false;
            // A number, text or date is rejected: "[0] + 1" raises here, while "[0] > 1" gives a
            // yes/no.
            if (!(Value is bool))
                throw new EConvertError("The expression \"" + FExpr + "\" is no condition");
            return (bool)Value;
        }

        public void Free()
        {
            // Only the tree is dropped; Expr keeps its text, and Evaluate returns undefined until
            // Expr is set again.
            FRoot = null;
        }

        /// <summary>The value at the n-th address, as the language's types hold it.</summary>
        internal object AddressValue(int Index)
        {
            // The parser reads [n] without a sign, so the index is never negative; with two
            // addresses, [2] raises here at evaluation time.
            if (Index < 0 || Index >= FAddresses.Count)
                throw new EConvertError("The expression \"" + FExpr + "\" names address [" + Index + "], which it does not hold");
            // Without a provider, or with a null entry in the address list, the value is
            // undefined, not an error.
            if (FDataProvider == null || FAddresses[Index] == null)
                return null;
            return Normalize(FDataProvider.GetValue(FAddresses[Index]));
        }

        static object Normalize(object Value)
        {
            // A DBNull value counts as undefined, the same as null.
            if (Value == null || Value is DBNull)
                return null;
            if (Value is string || Value is bool || Value is DateTime)
                return Value;
            // A TDateTime becomes a DateTime so it can be compared with date() and time() results.
            if (Value is TDateTime)
                return (DateTime)(TDateTime)Value;
            if (Value is IConvertible)
                return Convert.ToDouble(Value, CultureInfo.InvariantCulture);
            // A value of no known kind is kept as its invariant text.
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }

        #region Values

        static double AsNumber(object Value)
        {
            // Undefined counts as 0, so "[0] + 1" gives 1 when [0] has no value.
            if (Value == null)
                return 0;
            // Numeric constants, arithmetic results and normalised provider values are all
            // doubles, so checking for double alone covers every number.
            if (Value is double)
                return (double)Value;
            throw new EConvertError("A number is needed where " + TypeName(Value) + " stands");
        }

        static bool AsBoolean(object Value)
        {
            // Undefined counts as no, so "NOT [0]" is yes when [0] has no value.
            if (Value == null)
                return false;
            if (Value is bool)
                return (bool)Value;
            throw new EConvertError("A yes/no is needed where " + TypeName(Value) + " stands");
        }

        static string TypeName(object Value)
        {
            if (Value is double) return "a number";
            if (Value is string) return "a text";
            if (Value is bool) return "a yes/no";
            if (Value is DateTime) return "a date";
            return "nothing";
        }

        /// <summary>The two values compared: both of one type, or one undefined (it takes the other's type). Yes/no has no order.</summary>
        static int Compare(object A, object B, bool Ordered)
        {
            // Types must match exactly unless one side is undefined: "'5' = 5" raises instead of
            // converting.
            if (A != null && B != null && A.GetType() != B.GetType())
                throw new EConvertError("Two values of one type are needed, not " + TypeName(A) + " and " + TypeName(B));
            // With both sides undefined the values are equal, so "[0] = [1]" is yes when neither
            // address has a value.
            object Known = A ?? B;
            if (Known == null)
                return 0;
            // An undefined side takes the other side's zero value: 0 for a number, "" for a text,
            // DateTime.MinValue for a date, no for a yes/no. So "[0] = 0" is yes when [0] has no
            // value.
            if (Known is double)
                return AsNumber(A).CompareTo(AsNumber(B));
            // The comparison is ordinal, so case matters: "'B' < 'a'" is yes, because 'B' has a
            // lower character code.
            if (Known is string)
                return string.CompareOrdinal((string)A ?? "", (string)B ?? "");
            if (Known is DateTime)
                return (A == null ? DateTime.MinValue : (DateTime)A).CompareTo(B == null ? DateTime.MinValue : (DateTime)B);
            // Only yes/no values reach this point; = and <> pass Ordered as false and can compare
            // them, while <, <=, > and >= raise.
            if (Ordered)
                throw new EConvertError("A yes/no has no order");
            return AsBoolean(A).CompareTo(AsBoolean(B));
        }

        static bool IsEmpty(object Value)
        {
            if (Value == null) return true;
            if (Value is bool) return !(bool)Value;
            // A number counts as empty within 0.00001 of zero, the same tolerance the division
            // uses.
            if (Value is double) return Math.Abs((double)Value) < 0.00001;
            if (Value is string) return ((string)Value).Length == 0;
            // Only a DateTime is left at this point, and it is empty at DateTime.MinValue, so
            // time(0, 0, 0) is empty.
            return ((DateTime)Value).Ticks == 0;
        }

        #endregion

        #region Expression tree

        /// <summary>
        /// Nodes hold no results; every Eval computes its value again from its children.
        /// </summary>
        internal abstract class TNode
        {
            public abstract object Eval(TCyveviaReportExprEval Owner);
        }

        internal class TConstNode : TNode
        {
            public object Value;
            public override object Eval(TCyveviaReportExprEval Owner) { return Value; }
        }

        internal class TAddressNode : TNode
        {
            public int Index;
            /// <summary>
            /// The node reads through the owner, so a later change to the provider or the address
            /// list is seen by the same tree.
            /// </summary>
            public override object Eval(TCyveviaReportExprEval Owner) { return Owner.AddressValue(Index); }
        }

        internal class TUnaryNode : TNode
        {
            public string Op;
            public TNode Operand;

            public override object Eval(TCyveviaReportExprEval Owner)
            {
                object Value = Operand.Eval(Owner);
                // Op is either NOT or "-", the two operators ParseUnary takes.
                if (Op == "NOT")
                    return !AsBoolean(Value);
                // Undefined is negated as 0; a text, yes/no or date raises in AsNumber.
                return -AsNumber(Value);
            }
        }

        internal class TBinaryNode : TNode
        {
            public string Op;
            public TNode Left, Right;

            public override object Eval(TCyveviaReportExprEval Owner)
            {
                // Both sides are evaluated before the operator is applied, so an address error on
                // the right still raises. Under || and && the right side's type is checked only
                // when the left does not decide: "(1 = 1) OR 'x'" gives yes, but "(1 = 2) OR 'x'"
                // raises.
                object A = Left.Eval(Owner);
                object B = Right.Eval(Owner);
                switch (Op)
                {
                    case "OR": return AsBoolean(A) || AsBoolean(B);
                    case "AND": return AsBoolean(A) && AsBoolean(B);
                    case "XOR": return AsBoolean(A) ^ AsBoolean(B);
                    case "=": return Compare(A, B, false) == 0;
                    case "<>": return Compare(A, B, false) != 0;
                    case "<": return Compare(A, B, true) < 0;
                    case "<=": return Compare(A, B, true) <= 0;
                    case ">": return Compare(A, B, true) > 0;
                    case ">=": return Compare(A, B, true) >= 0;
                    case "+":
                        // A text on either side makes this a concatenation, and undefined joins as
                        // "": "'No. ' + [0]" gives 'No. ' when [0] has no value. A number beside a
                        // text raises.
                        if (A is string || B is string)
                        {
                            if ((A != null && !(A is string)) || (B != null && !(B is string)))
                                throw new EConvertError("Two values of one type are needed, not " + TypeName(A) + " and " + TypeName(B));
                            return (string)A + (string)B;
                        }
                        // Neither side is a text here; dates and yes/no values raise in AsNumber.
                        return AsNumber(A) + AsNumber(B);
                    case "-": return AsNumber(A) - AsNumber(B);
                    case "*": return AsNumber(A) * AsNumber(B);
                    // Only "/" reaches default, because it is the one operator in Levels that is
                    // not listed above.
                    default:
                        // A divisor next to nothing gives 0, as in the report compiler.
                        double Divisor = AsNumber(B);
                        return Math.Abs(Divisor) < 0.00001 ? 0.0 : AsNumber(A) / Divisor;
                }
            }
        }

        internal class TFunctionNode : TNode
        {
            public string Name;
            public List<TNode> Arguments;

            public override object Eval(TCyveviaReportExprEval Owner)
            {
                // All arguments are evaluated before the function runs; the parser enforces the
                // counts in Functions, so the indexes below are in range.
                List<object> Values = Arguments.ConvertAll(Argument => Argument.Eval(Owner));
                switch (Name)
                {
                    case "EMPTY":
                        return IsEmpty(Values[0]);
                    case "DATE":
                        // Fractional arguments are truncated by the int cast (2.9 becomes 2); an
                        // impossible month or day makes the DateTime constructor raise
                        // ArgumentOutOfRangeException, not EConvertError.
                        return new DateTime((int)AsNumber(Values[0]), (int)AsNumber(Values[1]), (int)AsNumber(Values[2]));
                    default:
                        // Only TIME reaches default; it gives that time on the first day of year
                        // 1, the day DateTime.MinValue falls on.
                        return new DateTime(1, 1, 1, (int)AsNumber(Values[0]), (int)AsNumber(Values[1]), (int)AsNumber(Values[2]));
                }
            }
        }

        #endregion

        #region Parser

        /// <summary>Reads the text into a tree, one binding level a method, loosest first.</summary>
        internal class TParser
        {
            /// <summary>
            /// Index 0 binds loosest, and ParseLevel(i) parses its operands at level i+1, so "1 + 2
            /// * 3" builds + over (2 * 3).
            /// </summary>
            static readonly string[][] Levels =
            {
                new[] { "OR" }, new[] { "AND" }, new[] { "XOR" }, new[] { "=", "<>" },
                new[] { "<=", ">=", "<", ">" }, new[] { "+", "-" }, new[] { "*", "/" }
            };

            /// <summary>
            /// Function names in upper case, each with the exact number of comma-separated
            /// arguments ParsePrimary requires.
            /// </summary>
            static readonly Dictionary<string, int> Functions = new Dictionary<string, int>
            {
                { "EMPTY", 1 }, { "DATE", 3 }, { "TIME", 3 }
            };

            readonly string FText;
            /// <summary>
            /// The position of the next unread character; Fail reports it counted from 1.
            /// </summary>
            int FPos;

            public TParser(string aText)
            {
                FText = aText;
            }

            public TNode ParseAll()
            {
                SkipSpace();
                // A text that is empty or only whitespace gives a null root.
                if (FPos >= FText.Length)
                    return null;
                TNode Result = ParseLevel(0);
                SkipSpace();
                // Anything left over is an error: "1 2" fails at position 3, where a value ended
                // and no operator followed.
                if (FPos < FText.Length)
                    Fail("an operator is needed");
                return Result;
            }

            void Fail(string Reason)
            {
                // The parser raises no other error type, and the message carries the position
                // counted from 1.
                throw new EConvertError("\"" + FText + "\" is no expression: " + Reason + " at " + (FPos + 1));
            }

            void SkipSpace()
            {
                while (FPos < FText.Length && char.IsWhiteSpace(FText[FPos]))
                    FPos++;
            }

            /// <summary>The operator of the level at the position (a word operator stands alone), else nil; it is passed over.</summary>
            string TakeOperator(string[] Operators)
            {
                SkipSpace();
                foreach (string Op in Operators)
                {
                    // The match ignores case, so "and" and "And" both work; the operators are
                    // tried in the order the table lists them.
                    if (string.Compare(FText, FPos, Op, 0, Op.Length, StringComparison.OrdinalIgnoreCase) != 0)
                        continue;
                    // Without the check below, level 4 would take the "<" of "a <> b" and leave
                    // ">" where a value is needed; skipping it lets level 3 take "<>".
                    int After = FPos + Op.Length;
                    // "<" is not the start of "<>" or "<=", nor ">" of ">=".
                    if (Op.Length == 1 && (Op == "<" || Op == ">") && After < FText.Length && (FText[After] == '=' || FText[After] == '>'))
                        continue;
                    // A word operator must not run on into a longer word: "ORDER" is not read as
                    // OR followed by DER.
                    if (char.IsLetter(Op[0]) && After < FText.Length && (char.IsLetterOrDigit(FText[After]) || FText[After] == '_'))
                        continue;
                    FPos = After;
                    return Op;
                }
                return null;
            }

            TNode ParseLevel(int Level)
            {
                if (Level == Levels.Length)
                    return ParseUnary();
                TNode Left = ParseLevel(Level + 1);
                string Op;
                // The loop makes operators of one level left-associative: "10 - 3 - 2" is (10 - 3)
                // - 2, giving 5.
                while ((Op = TakeOperator(Levels[Level])) != null)
                    Left = new TBinaryNode { Op = Op, Left = Left, Right = ParseLevel(Level + 1) };
                return Left;
            }

            TNode ParseUnary()
            {
                // Unary operators bind tighter than any binary one and may repeat. "-2 * 3" is
                // (-2) * 3, and "NOT [0] = 1" is (NOT [0]) = 1, which needs [0] to be a yes/no.
                string Op = TakeOperator(new[] { "NOT", "-" });
                if (Op != null)
                    return new TUnaryNode { Op = Op, Operand = ParseUnary() };
                return ParsePrimary();
            }

            TNode ParsePrimary()
            {
                SkipSpace();
                if (FPos >= FText.Length)
                    Fail("a value is needed");
                char C = FText[FPos];
                if (C == '\'')
                {
                    // A text runs to the next quote with no escape, so it cannot hold a quote; ''
                    // is the empty text.
                    int End = FText.IndexOf('\'', FPos + 1);
                    if (End < 0)
                        Fail("the text is not closed");
                    string Value = FText.Substring(FPos + 1, End - FPos - 1);
                    FPos = End + 1;
                    return new TConstNode { Value = Value };
                }
                if (C == '(')
                {
                    FPos++;
                    // Inside parentheses parsing starts again at the loosest level.
                    TNode Inner = ParseLevel(0);
                    Expect(')');
                    return Inner;
                }
                if (C == '[')
                {
                    int End = FText.IndexOf(']', FPos + 1);
                    int Index = 0;
                    // Only unsigned digits, with spaces around them, are accepted: "[ 2 ]" works,
                    // while "[-1]" and "[x]" fail.
                    if (End < 0 || !int.TryParse(FText.Substring(FPos + 1, End - FPos - 1).Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out Index))
                        Fail("an address is [n]");
                    FPos = End + 1;
                    return new TAddressNode { Index = Index };
                }
                if (char.IsDigit(C) || C == '.')
                {
                    int Start = FPos;
                    // Digits and points are collected greedily, so "1.2.3" or a lone "." fails,
                    // reported at the number's start. A number has no exponent and no sign; a
                    // minus is the unary operator.
                    while (FPos < FText.Length && (char.IsDigit(FText[FPos]) || FText[FPos] == '.'))
                        FPos++;
                    double Number;
                    if (!double.TryParse(FText.Substring(Start, FPos - Start), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out Number))
                    {
                        FPos = Start;
                        Fail("a number is wrong");
                    }
                    return new TConstNode { Value = Number };
                }
                if (char.IsLetter(C))
                {
                    int Start = FPos;
                    // A name is made of letters only and is upper-cased, so date(...) and
                    // DATE(...) are the same function.
                    while (FPos < FText.Length && char.IsLetter(FText[FPos]))
                        FPos++;
                    string Name = FText.Substring(Start, FPos - Start).ToUpperInvariant();
                    int Count;
                    if (!Functions.TryGetValue(Name, out Count))
                    {
                        FPos = Start;
                        Fail("no function is named " + Name.ToLowerInvariant());
                    }
                    // A known name must be followed by "(", spaces allowed: "empty ([0])" works,
                    // while "empty" alone fails.
                    Expect('(');
                    List<TNode> Arguments = new List<TNode>();
                    for (int I = 0; I < Count; I++)
                    {
                        // Exactly Count arguments are read, each a full expression: "empty()"
                        // fails with "a value is needed", and "date(1, 2)" fails wanting ','.
                        if (I > 0)
                            Expect(',');
                        Arguments.Add(ParseLevel(0));
                    }
                    Expect(')');
                    return new TFunctionNode { Name = Name, Arguments = Arguments };
                }
                // Any other character lands here, such as an operator where a value should start,
                // as in "* 2".
                Fail("a value is needed");
                return null;
            }

            void Expect(char C)
            {
                // Spaces before the expected character are skipped, so "( 1 )" and "date(1 , 2 ,
                // 3)" both parse.
                SkipSpace();
                if (FPos >= FText.Length || FText[FPos] != C)
                    Fail("'" + C + "' is needed");
                FPos++;
            }
        }

        #endregion
    }
}
