/*
 * Operator node of the expression tree, unary or binary. The evaluator creates each one with e1
 * and e2 null, uses Prio, Operands and leftToRight to choose binding order, and then fills in the
 * operands. evaluate dispatches on op to one eval method, which evaluates the operand subtrees and
 * wraps the result in a new ReportValue stamped with this operator's position. Comparisons and
 * addition require equal operand types unless one side is UNDEFINED, and choose how to compare
 * from the type either side has, checking NUMBER first.
 */
namespace Cyvevia.Engines.ReportCompiler
{
	using System;
	class ReportOperator : ReportExpression
	{
		internal const int NOT_SET_OP		= -1;
		internal const int LESS_OP			= 0;
		internal const int LESS_OR_EQUAL_OP = 1;
		internal const int NOT_EQUAL_OP		= 2;
		internal const int GREATER_OR_EQUAL_OP= 3;
		internal const int GREATER_OP		= 4;
		internal const int EQUAL_OP			= 5;
		internal const int NOT_OP			= 6;
		internal const int AND_OP			= 7;
		internal const int OR_OP			= 8;
		internal const int XOR_OP			= 9;
		internal const int ADD_OP			= 10;
		internal const int SUB_OP			= 11;
		internal const int MULT_OP			= 12;
		internal const int DIV_OP			= 13;
		internal const int CHG_SIGN_OP		= 14;
	
		/// <summary>
		/// e1 stays null until the evaluator binds this operator, which is how it tells free
		/// operators from finished ones; unary operators use e1 only.
		/// </summary>
		internal ReportExpression e1;
		internal ReportExpression e2;
		/// <summary>
		/// One of the codes above; NOT_SET_OP has neither a Prio nor an eval case, so both throw
		/// for it.
		/// </summary>
		internal int op;

		/// <summary>
		/// Higher binds first. NOT and sign change outrank everything, so "NOT a = b" becomes (NOT
		/// a) = b; AND (1) outranks OR (0), so "a OR b AND c" becomes a OR (b AND c); XOR (2)
		/// outranks AND, so "a AND b XOR c" becomes a AND (b XOR c).
		/// </summary>
		public virtual int Prio 
		{
			get 
			{
				switch (op) 
				{
					case OR_OP:
						return 0;
					case AND_OP:
						return 1;
					case XOR_OP:
						return 2;
					case NOT_EQUAL_OP:
					case EQUAL_OP:
						return 3;
					case LESS_OP:
					case LESS_OR_EQUAL_OP:
					case GREATER_OR_EQUAL_OP:
					case GREATER_OP:
						return 4;
					case ADD_OP:
					case SUB_OP:
						return 5;
					case MULT_OP:
					case DIV_OP:
						return 6;
					case NOT_OP:
					case CHG_SIGN_OP:
						return 7;
					default:
						throw new System.Exception("Internal error : Illegal operator " + System.Convert.ToString(op));
				}
			}
		}
	
		/// <summary>
		/// Two for every operator except sign change and NOT.
		/// </summary>
		public virtual int Operands 
		{
			get 
			{
				if (op == CHG_SIGN_OP || op == NOT_OP)
					return 1;
				return 2;
			}
		}
	
		/// <summary>
		/// base also receives pos; StartPos is the position every eval method stamps on its result.
		/// </summary>
		public ReportOperator (CompilerExpressionEvaluator evaluator, int op, int pos)
			: base(evaluator, pos)
		{
			this.op = op;
			this.e1 = null;
			this.e2 = null;
			base.StartPos = pos;
		}
	
		/// <summary>
		/// Only the unary operators bind right to left, which the evaluator uses to break ties in
		/// favour of the later one.
		/// </summary>
		public virtual bool leftToRight ()
		{
			return (op != CHG_SIGN_OP && op != NOT_OP);
		}

		/// <summary>
		/// The &amp;&amp; skips evaluating e2 when e1 is false; evalOr likewise skips e2 when e1 is
		/// true, while evalXor always evaluates both.
		/// </summary>
		internal virtual ReportValue evalAnd (ReportExpression e1, ReportExpression e2)
		{
			return new ReportValue(Evaluator, e1.evaluate().Boolean && e2.evaluate().Boolean, StartPos);
		}
	
		internal virtual ReportValue evalOr (ReportExpression e1, ReportExpression e2)
		{
			return new ReportValue(Evaluator, e1.evaluate().Boolean || e2.evaluate().Boolean, StartPos);
		}
	
		internal virtual ReportValue evalXor (ReportExpression e1, ReportExpression e2)
		{
			return new ReportValue(Evaluator, e1.evaluate().Boolean ^ e2.evaluate().Boolean, StartPos);
		}
	
		/// <summary>
		/// With NUMBER on either side both operands are read through Double, so an UNDEFINED
		/// operand is compared by its Double value; string equality is case-sensitive and ordinal.
		/// Two UNDEFINED operands reach the last branch and give true.
		/// </summary>
		internal virtual ReportValue evalEqual (ReportExpression e1, ReportExpression e2)
		{
			ReportValue rv1 = e1.evaluate();
			ReportValue rv2 = e2.evaluate();
			if (rv1.ObjectType == rv2.ObjectType || rv1.ObjectType == ReportValue.UNDEFINED || rv2.ObjectType == ReportValue.UNDEFINED) 
			{
                if (rv1.ObjectType == ReportValue.NUMBER || rv2.ObjectType == ReportValue.NUMBER)
				{
					return new ReportValue(Evaluator, (rv1.Double == rv2.Double), StartPos);
				}
				else if (rv1.ObjectType == ReportValue.STRING || rv2.ObjectType == ReportValue.STRING)
				{
					return new ReportValue(Evaluator, rv1.String.Equals(rv2.String), StartPos);
				}
                else if (rv1.ObjectType == ReportValue.DATE || rv2.ObjectType == ReportValue.DATE)
                {
                    return new ReportValue(Evaluator, rv1.Date.Ticks == rv2.Date.Ticks, StartPos);
                }
				else if (rv1.ObjectType == ReportValue.BOOLEAN || rv2.ObjectType == ReportValue.BOOLEAN) 
				{
					return new ReportValue(Evaluator, (rv1.Boolean == rv2.Boolean), StartPos);
				}
				else 
				{
					return new ReportValue(Evaluator, true, StartPos);
				}
			}
			else 
			{
				throw new System.Exception(string.Format("Type error : {0} need two identical types", "="));
			}
		}
	
		/// <summary>
		/// Strings compare by ordinal character codes, so "B" &lt; "a" is true because 'B' (66)
		/// sorts before 'a' (97). An UNDEFINED operand against a value that is not a number, string
		/// or date gives true, and two booleans throw.
		/// </summary>
		internal virtual ReportValue evalLess (ReportExpression e1, ReportExpression e2)
		{
			ReportValue rv1 = e1.evaluate();
			ReportValue rv2 = e2.evaluate();
			if (rv1.ObjectType == rv2.ObjectType || rv1.ObjectType == ReportValue.UNDEFINED || rv2.ObjectType == ReportValue.UNDEFINED) 
			{
				if (rv1.ObjectType == ReportValue.NUMBER || rv2.ObjectType == ReportValue.NUMBER)
				{
					return new ReportValue(Evaluator, (rv1.Double < rv2.Double), StartPos);
				}
				else if (rv1.ObjectType == ReportValue.STRING || rv2.ObjectType == ReportValue.STRING)
				{
					return new ReportValue(Evaluator, (string.CompareOrdinal(rv1.String, rv2.String) < 0), StartPos);
				}
                else if (rv1.ObjectType == ReportValue.DATE || rv2.ObjectType == ReportValue.DATE)
                {
                    return new ReportValue(Evaluator, ( rv1.Date.Ticks  < rv2.Date.Ticks ), StartPos);
                }
				else if (rv1.ObjectType == ReportValue.UNDEFINED || rv2.ObjectType == ReportValue.UNDEFINED) 
				{
					return new ReportValue(Evaluator, true, StartPos);
				}
				else 
				{
					throw new System.Exception("Operator do not take boolean <");
				}
			}
			else 
			{
				throw new System.Exception("Operator must get two identical types");
			}
		}
	
		/// <summary>
		/// Same rules as evalLess, with &lt;= in each branch.
		/// </summary>
		internal virtual ReportValue evalLessOrEqual (ReportExpression e1, ReportExpression e2)
		{
			ReportValue rv1 = e1.evaluate();
			ReportValue rv2 = e2.evaluate();
			if (rv1.ObjectType == rv2.ObjectType || rv1.ObjectType == ReportValue.UNDEFINED || rv2.ObjectType == ReportValue.UNDEFINED) 
			{
				if (rv1.ObjectType == ReportValue.NUMBER || rv2.ObjectType == ReportValue.NUMBER)
				{
					return new ReportValue(Evaluator, (rv1.Double <= rv2.Double), StartPos);
				}
				else if (rv1.ObjectType == ReportValue.STRING || rv2.ObjectType == ReportValue.STRING)
				{
					return new ReportValue(Evaluator, (string.CompareOrdinal(rv1.String, rv2.String) <= 0), StartPos);
				}
				else if (rv1.ObjectType == ReportValue.DATE || rv2.ObjectType == ReportValue.DATE)
				{
					return new ReportValue(Evaluator, (rv1.Date.Ticks <= rv2.Date.Ticks ), StartPos);
				}
				else if (rv1.ObjectType == ReportValue.UNDEFINED || rv2.ObjectType == ReportValue.UNDEFINED) 
				{
					return new ReportValue(Evaluator, true, StartPos);
				}
				else 
				{
					throw new System.Exception("Operator do not take boolean");
				}
			}
			else 
			{
				throw new System.Exception("Operator must get two identical types");
			}
		}
	
		/// <summary>
		/// Mirrors evalLess with the test reversed; evalGreaterOrEqual follows the same pattern.
		/// </summary>
		internal virtual ReportValue evalGreater (ReportExpression e1, ReportExpression e2)
		{
			ReportValue rv1 = e1.evaluate();
			ReportValue rv2 = e2.evaluate();
			if (rv1.ObjectType == rv2.ObjectType || rv1.ObjectType == ReportValue.UNDEFINED || rv2.ObjectType == ReportValue.UNDEFINED) 
			{
				if (rv1.ObjectType == ReportValue.NUMBER || rv2.ObjectType == ReportValue.NUMBER)
				{
					return new ReportValue(Evaluator, (rv1.Double > rv2.Double), StartPos);
				}
				else if (rv1.ObjectType == ReportValue.STRING || rv2.ObjectType == ReportValue.STRING)
				{
					return new ReportValue(Evaluator, (string.CompareOrdinal(rv1.String, rv2.String) > 0), StartPos);
				}
                else if (rv1.ObjectType == ReportValue.DATE || rv2.ObjectType == ReportValue.DATE)
                {
                    return new ReportValue(Evaluator, ( rv1.Date.Ticks  > rv2.Date.Ticks ), StartPos);
                }
				else if (rv1.ObjectType == ReportValue.UNDEFINED || rv2.ObjectType == ReportValue.UNDEFINED) 
				{
					return new ReportValue(Evaluator, true, StartPos);
				}
				else 
				{
					throw new System.Exception("Operator do not take boolean >");
				}
			}
			else 
			{
				throw new System.Exception("Operator must get two identical types >");
			}
		}
	
		internal virtual ReportValue evalGreaterOrEqual (ReportExpression e1, ReportExpression e2)
		{
			ReportValue rv1 = e1.evaluate();
			ReportValue rv2 = e2.evaluate();
			if (rv1.ObjectType == rv2.ObjectType || rv1.ObjectType == ReportValue.UNDEFINED || rv2.ObjectType == ReportValue.UNDEFINED) {
				if (rv1.ObjectType == ReportValue.NUMBER || rv2.ObjectType == ReportValue.NUMBER)
				{
					return new ReportValue(Evaluator, (rv1.Double >= rv2.Double), StartPos);
				}
				else if (rv1.ObjectType == ReportValue.STRING || rv2.ObjectType == ReportValue.STRING)
				{
					return new ReportValue(Evaluator, (string.CompareOrdinal(rv1.String, rv2.String) >= 0), StartPos);
				}
                else if (rv1.ObjectType == ReportValue.DATE || rv2.ObjectType == ReportValue.DATE)
                {
                    return new ReportValue(Evaluator, (rv1.Date.Ticks >= rv2.Date.Ticks), StartPos);
                }
				else if (rv1.ObjectType == ReportValue.UNDEFINED || rv2.ObjectType == ReportValue.UNDEFINED) 
				{
					return new ReportValue(Evaluator, true, StartPos);
				}
				else 
				{
					throw new System.Exception("Operator do not take boolean >=");
				}
			}
			else 
			{
				throw new System.Exception("Operator must get two identical types >=");
			}
		}
	
		/// <summary>
		/// Unlike the ordering operators this accepts booleans and compares them. Two UNDEFINED
		/// operands give true here, just as evalEqual gives true for them.
		/// </summary>
		internal virtual ReportValue evalNotEqual (ReportExpression e1, ReportExpression e2)
		{
			ReportValue rv1 = e1.evaluate();
			ReportValue rv2 = e2.evaluate();
			if (rv1.ObjectType == rv2.ObjectType || rv1.ObjectType == ReportValue.UNDEFINED || rv2.ObjectType == ReportValue.UNDEFINED) 
			{
				if (rv1.ObjectType == ReportValue.NUMBER || rv2.ObjectType == ReportValue.NUMBER)
				{
					return new ReportValue(Evaluator, (rv1.Double != rv2.Double), StartPos);
				}
				else if (rv1.ObjectType == ReportValue.STRING || rv2.ObjectType == ReportValue.STRING)
				{
					return new ReportValue(Evaluator, !rv1.String.Equals(rv2.String), StartPos);
				}
				else if (rv1.ObjectType == ReportValue.BOOLEAN || rv2.ObjectType == ReportValue.BOOLEAN) 
				{
					return new ReportValue(Evaluator, (rv1.Boolean != rv2.Boolean), StartPos);
				}
                else if (rv1.ObjectType == ReportValue.DATE || rv2.ObjectType == ReportValue.DATE)
                {
                    return new ReportValue(Evaluator, (rv1.Date.Ticks != rv2.Date.Ticks), StartPos);
                }
				else if (rv1.ObjectType == ReportValue.UNDEFINED || rv2.ObjectType == ReportValue.UNDEFINED) 
				{
					return new ReportValue(Evaluator, true, StartPos);
				}
				else 
				{
					throw new System.Exception("exception_operator_type_error");
				}
			}
			else 
			{
				throw new System.Exception("exception_operator_must_get_two_identical_types");
			}
		}
	
		/// <summary>
		/// Numbers add and strings concatenate; with NUMBER on either side an UNDEFINED operand is
		/// added through its Double. Two UNDEFINED operands give boolean true, and two booleans or
		/// two dates throw.
		/// </summary>
		internal virtual ReportValue evalAdd (ReportExpression e1, ReportExpression e2)
		{
			ReportValue rv1 = e1.evaluate();
			ReportValue rv2 = e2.evaluate();
			if (rv1.ObjectType == rv2.ObjectType || rv1.ObjectType == ReportValue.UNDEFINED || rv2.ObjectType == ReportValue.UNDEFINED) 
			{
				if (rv1.ObjectType == ReportValue.NUMBER || rv2.ObjectType == ReportValue.NUMBER)
				{
					return new ReportValue(Evaluator, rv1.Double + rv2.Double, StartPos);
				}
				else if (rv1.ObjectType == ReportValue.STRING || rv2.ObjectType == ReportValue.STRING)
				{
					return new ReportValue(Evaluator, rv1.String + rv2.String, StartPos);
				}
				else if (rv1.ObjectType == ReportValue.UNDEFINED || rv2.ObjectType == ReportValue.UNDEFINED) 
				{
					return new ReportValue(Evaluator, true, StartPos);
				}
				else 
				{
					throw new System.Exception("exception_operator_do_not_take_boolean");
				}
			}
			else 
			{
				throw new System.Exception("exception_operator_must_get_two_identical_types");
			}
		}
	
		/// <summary>
		/// No type check: both operands are read through Double whatever their type, and evalMult
		/// works the same way.
		/// </summary>
		internal virtual ReportValue evalSub (ReportExpression e1, ReportExpression e2)
		{
			return new ReportValue(Evaluator, e1.evaluate().Double - e2.evaluate().Double, StartPos);
		}
	
		internal virtual ReportValue evalMult (ReportExpression e1, ReportExpression e2)
		{
			return new ReportValue(Evaluator, e1.evaluate().Double * e2.evaluate().Double, StartPos);
		}
	
		/// <summary>
		/// The divisor is evaluated first, and if its magnitude is below 0.00001 the result is 0.0
		/// without evaluating e1. Example: 5 / 0.000001 gives 0, while 5 / 0.0001 gives 50000.
		/// </summary>
		internal virtual ReportValue evalDiv (ReportExpression e1, ReportExpression e2)
		{
			double divisor = e2.evaluate().Double;
			if (System.Math.Abs(divisor) < 0.00001)
			{
				return new ReportValue(Evaluator, 0.0, StartPos);
			}
			else 
			{
				return new ReportValue(Evaluator, e1.evaluate().Double / divisor, StartPos);
			}
		}
	
		/// <summary>
		/// Uses e1 only, the sole operand the evaluator sets for unary operators.
		/// </summary>
		internal virtual ReportValue evalNot (ReportExpression e1)
		{
			return new ReportValue(Evaluator, !e1.evaluate().Boolean, StartPos);
		}
		
		internal virtual ReportValue evalChgSign (ReportExpression e1)
		{
			return new ReportValue(Evaluator, - e1.evaluate().Double, StartPos);
		}
	
		/// <summary>
		/// Binary cases pass both operands and unary ones only e1; any code without a case throws.
		/// </summary>
		internal override ReportValue evaluate()
		{
			switch (op) 
			{
				case XOR_OP:
					return evalXor(e1, e2);
				case OR_OP:
					return evalOr(e1, e2);
				case AND_OP:
					return evalAnd(e1, e2);
				case EQUAL_OP:
					return evalEqual(e1, e2);
				case LESS_OP:
					return evalLess(e1, e2);
				case LESS_OR_EQUAL_OP:
					return evalLessOrEqual(e1, e2);
				case GREATER_OP:
					return evalGreater(e1, e2);
				case GREATER_OR_EQUAL_OP:
					return evalGreaterOrEqual(e1, e2);
				case NOT_EQUAL_OP:
					return evalNotEqual(e1, e2);
				case ADD_OP:
					return evalAdd(e1, e2);
				case SUB_OP:
					return evalSub(e1, e2);
				case MULT_OP:
					return evalMult(e1, e2);
				case DIV_OP:
					return evalDiv(e1, e2);
				case NOT_OP:
					return evalNot(e1);
				case CHG_SIGN_OP:
					return evalChgSign(e1);
				default:
					throw new System.Exception("exception_illegal_operator");
			}
		}
	}
}
