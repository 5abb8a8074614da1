/*
 * Parses a text condition into a tree of report expressions and evaluates it to a boolean.
 * parseExpression stores the compiler and environment list, then generateElementList scans the
 * string into a flat list of values, addresses, operators, function calls and nested lists for
 * parenthesised parts. generateExpressionTree repeatedly binds the highest-priority free operator
 * to its neighbours until one node remains, and collapses nested lists into single nodes through
 * getFirstOperatorWithHighestPrio. Every element is built with this evaluator, so compiler and
 * envList are set before any element exists.
 */
namespace Cyvevia.Engines.ReportCompiler
{
	using System;
	using System.Collections;
	
	class CompilerExpressionEvaluator
	{
		/// <summary>
		/// Both fields are overwritten at the start of every parseExpression call, before any
		/// element is created or evaluated.
		/// </summary>
		internal ReportCompiler compiler;
		internal CompilerEnvironmentList envList;
	
		public virtual ReportCompiler Compiler
		{
			get
			{
				return this.compiler;
			}
		}
	
		public virtual CompilerEnvironmentList EnvList
		{
			get
			{
				return this.envList;
			}
		}
	
		public CompilerExpressionEvaluator()
			:base()
		{
		}
	
		/// <summary>
		/// Skips only plain spaces, so tabs count as characters; returns exprStr.Length when the
		/// rest is all spaces.
		/// </summary>
		internal virtual int skipSpace (string exprStr, int startPos)
		{
			while (startPos < exprStr.Length && exprStr[startPos] == ' ')
				startPos++;
			return startPos;
		}
	
		/// <summary>
		/// Case-insensitive prefix test at startIndex; the length check runs first so Substring
		/// never reads past the end, e.g. "and x" at 0 matches "AND ".
		/// </summary>
		internal virtual bool checkString (string findStr, string exprStr, int startIndex)
		{
			return findStr.Length + startIndex <= exprStr.Length && exprStr.Substring(startIndex, (startIndex + findStr.Length) - startIndex).ToUpper().Equals(findStr.ToUpper());
		}
	
		internal virtual int findFirst (char c, string exprStr, int startIndex)
		{
			while (startIndex < exprStr.Length)
			{
				if (exprStr[startIndex] == c)
					return startIndex;
				startIndex++;
			}
			return - 1;
		}
	
		/// <summary>
		/// Expects the opening character to be consumed already, so nest starts at 1. For "(a(b)c)"
		/// searched from 1, the inner '(' raises nest to 2, its ')' drops it to 1, and the ')' at
		/// index 6 is returned; an unbalanced string gives -1.
		/// </summary>
		internal virtual int findMatching (char startChar, char endChar, string exprStr, int startIndex)
		{
			int nest = 1;
			while (startIndex < exprStr.Length)
			{
				if (exprStr[startIndex] == startChar)
				{
					nest++;
				}
				else if (exprStr[startIndex] == endChar)
				{
					nest--;
					if (nest == 0)
						return startIndex;
				}
				startIndex++;
			}
			return - 1;
		}
	
		/// <summary>
		/// startPos is the offset of exprStr inside the full expression and is added to every
		/// recorded position, while scanning itself starts at index 0 of exprStr. For "(1+2)" the
		/// inner call gets startPos 1, so the '+' at inner index 1 is recorded at 2.
		/// </summary>
		internal virtual void generateElementList(ArrayList elementList, string exprStr, int startPos)
		{
			int tmp;
			int currPos = 0;
	
			currPos = skipSpace(exprStr, currPos);
			while (currPos < exprStr.Length)			
			{
				char c = exprStr[currPos];
				switch (c)
				{
					// The text up to the next quote becomes a string value; there is no escape
					// handling.
					case '\'':
						tmp = findFirst('\'', exprStr, currPos + 1);
						if (tmp >= 0)
						{
							elementList.Add(new ReportValue(this, exprStr.Substring(currPos + 1, (tmp) - (currPos + 1)), currPos + startPos));
							currPos = tmp + 1;
						}
						else
						{
							throw (new System.Exception("exception_termination_of_string"));
						}
						break;
					// The parenthesised text is tokenized recursively into its own list, which
					// getFirstOperatorWithHighestPrio later turns into one node; the +1 in the
					// offset accounts for the dropped '('.
					case '(':
						tmp = findMatching('(', ')', exprStr, currPos + 1);
						if (tmp > currPos)
						{
							ArrayList exprList = new ArrayList();
							generateElementList(exprList, exprStr.Substring(currPos + 1, (tmp) - (currPos + 1)), currPos + startPos + 1);
							elementList.Add(exprList);
							currPos = tmp + 1;
						}
						else
						{
							throw (new System.Exception("exception_termination_of_par"));
						}
						break;
					// The text up to the first ']' becomes an address; brackets do not nest.
					case '[':
						tmp = findFirst(']', exprStr, currPos + 1);
						if (tmp > currPos)
						{
							elementList.Add(new ReportAddress(this, exprStr.Substring(currPos + 1, (tmp) - (currPos + 1)), currPos + startPos));
							currPos = tmp + 1;
						}
						else
						{
							throw (new System.Exception("exception_termination_of_bracket"));
						}
						break;
					case '<':
						// A '<' or '>' as the last character is read as a plain comparison
						// operator.
						if (currPos < exprStr.Length - 1)
						{
							switch (exprStr[currPos + 1])
							{
								case '=':
									elementList.Add(new ReportOperator(this, ReportOperator.LESS_OR_EQUAL_OP, currPos + startPos));
									currPos += 2;
									break;
								case '>':
									elementList.Add(new ReportOperator(this, ReportOperator.NOT_EQUAL_OP, currPos + startPos));
									currPos += 2;
									break;
								default:
									elementList.Add(new ReportOperator(this, ReportOperator.LESS_OP, currPos + startPos));
									currPos++;
									break;
							}
						}
						else
						{
							elementList.Add(new ReportOperator(this, ReportOperator.LESS_OP, currPos + startPos));
							currPos++;
						}
						break;
					case '>':
						if (currPos < exprStr.Length - 1)
						{
							char c2 = exprStr[currPos + 1];
							if (c2 == '=')
							{
								elementList.Add(new ReportOperator(this, ReportOperator.GREATER_OR_EQUAL_OP, currPos + startPos));
								currPos += 2;
							}
							else
							{
								elementList.Add(new ReportOperator(this, ReportOperator.GREATER_OP, currPos + startPos));
								currPos++;
							}
						}
						else
						{
							elementList.Add(new ReportOperator(this, ReportOperator.GREATER_OP, currPos + startPos));
							currPos++;
						}
						break;
					case '=':
						elementList.Add(new ReportOperator(this, ReportOperator.EQUAL_OP, currPos + startPos));
						currPos++;
						break;
					case '+':
						elementList.Add(new ReportOperator(this, ReportOperator.ADD_OP, currPos + startPos));
						currPos++;
						break;
					// A minus at the start or right after an operator changes sign, otherwise it
					// subtracts: in "2 * -3" it follows '*' and becomes CHG_SIGN_OP, in "2 - 3" it
					// follows a value and becomes SUB_OP.
					case '-':
						if (elementList.Count == 0 || elementList[elementList.Count - 1] is ReportOperator)
							elementList.Add(new ReportOperator(this, ReportOperator.CHG_SIGN_OP, currPos + startPos));
						else
							elementList.Add(new ReportOperator(this, ReportOperator.SUB_OP, currPos + startPos));
						currPos++;
						break;
					case '*':
						elementList.Add(new ReportOperator(this, ReportOperator.MULT_OP, currPos + startPos));
						currPos++;
						break;
					case '/':
						elementList.Add(new ReportOperator(this, ReportOperator.DIV_OP, currPos + startPos));
						currPos++;
						break;
					default:
						// Keywords match case-insensitively and only with a trailing space, so
						// "and x" is AND but "NOT(x)" falls through and is read as a call to a
						// function named NOT.
						if (checkString("AND ", exprStr, currPos))
						{
							elementList.Add(new ReportOperator(this, ReportOperator.AND_OP, currPos + startPos));
							currPos += 4;
						}
						else if (checkString("OR ", exprStr, currPos))
						{
							elementList.Add(new ReportOperator(this, ReportOperator.OR_OP, currPos + startPos));
							currPos += 3;
						}
						else if (checkString("XOR ", exprStr, currPos))
						{
							elementList.Add(new ReportOperator(this, ReportOperator.XOR_OP, currPos + startPos));
							currPos += 4;
						}
						else if (checkString("NOT ", exprStr, currPos))
						{
							elementList.Add(new ReportOperator(this, ReportOperator.NOT_OP, currPos + startPos));
							currPos += 4;
						}
						else
						{	// function or number
							FunctionObj functionObj = new FunctionObj();
							if (isFunction(elementList, exprStr, currPos, functionObj))
							{
								currPos += functionObj.JumpOver;
							}
							else
							{
								// The longest run of digits and dots is read as a number; no sign
								// is read here because a leading minus is already an operator. A
								// bare word without parentheses reaches the throw below.
								int k = currPos;
								while (k < exprStr.Length)
								{
									if ('0' <= exprStr[k] && exprStr[k] <= '9' || exprStr[k] == '.') 
									{
										k++;
									}
									else 
										break;
								}
								if (k != currPos)
								{
									// double.Parse uses the invariant culture, so the dot is always
									// the decimal separator.
									elementList.Add(new ReportValue(this, double.Parse(exprStr.Substring(currPos, (k) - (currPos)), System.Globalization.CultureInfo.InvariantCulture), currPos + startPos));
									currPos = k;
								}
								else
								{
									throw (new System.Exception("exception_operator_or_value_required"));
								}
							}
						}
						break;
				}
				// Runs after every element, so tokens and keywords may be separated by any number
				// of spaces.
				currPos = skipSpace(exprStr, currPos);
			}
		}
	
		/// <summary>
		/// Before the first '(' only ASCII letters are allowed, so a digit or a space as in "SUM
		/// (a)" returns false at once. Commas at depth 1 split arguments, which are trimmed and
		/// dropped when empty: "SUM(a, ,b)" gets two parameters. On the matching ')' it sets Name
		/// and JumpOver (10 here, the characters consumed) and adds a ReportFunction; reaching the
		/// end without one returns false.
		/// </summary>
		internal virtual bool isFunction(ArrayList elementList, string exprStr, int currPos, FunctionObj obj)
		{
			int nest = 0;
			int statPos = 0;
			int i;
			
			for (i = currPos; i < exprStr.Length; i++)
			{
				char c = exprStr[i];
				if (c == '(')
				{
					nest++;
					if (nest == 1)
					{
						statPos = i + 1;
						obj.Name = exprStr.Substring(currPos, (i) - (currPos));
					}
				}
				else if (c == ')')
				{
					nest--;
					if (nest == 0)
					{
						obj.JumpOver =(i) - (currPos) + 1;
						string str = exprStr.Substring(statPos, (i) - (statPos)).Trim();
						if (!str.Equals(""))
						{
							obj.addParam(str);
						}
						elementList.Add(new ReportFunction(this, currPos, obj));
						return true;
					}
				}
				else if (c == ',')
				{
					if (nest == 1)
					{
						string str = exprStr.Substring(statPos, (i) - (statPos)).Trim();
						if (!str.Trim().Equals(""))
						{
							obj.addParam(str);
						}
						statPos = i + 1;
					}
				}
				else if (nest == 0)
				{
					if (('A' > c || c > 'Z') && ('a' > c || c > 'z'))
					{
						return false;
					}
				}
			}
			return false;
		}
	
		/// <summary>
		/// Scans left to right, first replacing each nested list in place with its finished tree,
		/// so parenthesised parts act as single operands. Among operators whose e1 is still null it
		/// keeps the highest Prio; on a tie the first wins for left-to-right operators, the later
		/// one for unary ones. In "NOT NOT a" the second NOT binds a first; taking the first would
		/// hand it an unbound operator and throw.
		/// </summary>
		internal virtual int getFirstOperatorWithHighestPrio(ArrayList elementList)
		{
			int maxPrio = - 1;
			int maxPrioPos = - 1;
	
			for (int i = 0; i < elementList.Count; i++)
			{
				if (elementList[i] is ArrayList)
				{
					ArrayList tmp = (ArrayList) elementList[i];
					generateExpressionTree(tmp);
					// An empty pair "()" leaves zero nodes and throws here.
					if (tmp.Count != 1)
					{
						throw (new System.Exception("exception_one_value"));
					}
					ReportExpression rVal = (ReportExpression) tmp[0];
					elementList.RemoveAt(i);
					elementList.Insert(i, rVal);
				}
	
				if (elementList[i] is ReportOperator)
				{
					ReportOperator op = (ReportOperator) elementList[i];
					if (op.e1 == null)
					{
						if (maxPrio < op.Prio)
						{
							maxPrioPos = i;
							maxPrio = op.Prio;
						}
						else if ((maxPrio == op.Prio && !op.leftToRight()))
						{
							maxPrioPos = i;
						}
					}
				}
			}
			return maxPrioPos;
		}
	
		/// <summary>
		/// Reduces elementList in place until one element is left. For "1 + 2 * 3", '*' (Prio 6)
		/// binds 2 and 3 first, leaving [1, +, *], then '+' binds 1 and that node. A bound operator
		/// has e1 set, so it counts as an operand and is never picked again.
		/// </summary>
		internal virtual void generateExpressionTree(ArrayList elementList)
		{
			ReportExpression reportExpression;
			while (elementList.Count > 1)
			{
				int maxPos;
				maxPos = getFirstOperatorWithHighestPrio(elementList);
				if (maxPos != - 1)
				{
					ReportOperator op = (ReportOperator) elementList[maxPos];
					// A unary operator takes only the element to its right.
					if (op.Operands == 1)
					{
						if (maxPos < elementList.Count - 1)
						{
							object o = elementList[maxPos + 1];
							elementList.RemoveAt(maxPos + 1);
							reportExpression = (ReportExpression) o;
							if (reportExpression is ReportOperator && ((ReportOperator) reportExpression).e1 == null)
							{
								throw (new System.Exception("exception_unary_operator_must_get_one_operand"));
							}
							op.e1 = reportExpression;
							op.e2 = null;
						}
						else
						{
							throw (new System.Exception("exception_unary_operator_must_get_one_operand"));
						}
					} 
					else if (0 < maxPos && maxPos < elementList.Count - 1)
					{
						// The right operand is removed first so that maxPos - 1 still points at
						// the left operand; removing the left one first would shift both the
						// operator and its right operand down by one.
						object o = elementList[maxPos + 1];
						elementList.RemoveAt(maxPos + 1);
						reportExpression = (ReportExpression) o;
						if (reportExpression is ReportOperator && ((ReportOperator) reportExpression).e1 == null)
						{
							throw (new System.Exception("exception_binary_op2_error"));
						}
						op.e2 = reportExpression;
						
						o = elementList[maxPos - 1];
						elementList.RemoveAt(maxPos - 1);
						reportExpression = (ReportExpression) o;
						if (reportExpression is ReportOperator && ((ReportOperator) reportExpression).e1 == null)
						{
							throw (new System.Exception("exception_binary_op1_error"));
						}
						op.e1 = reportExpression;
					}
					else
					{
						throw (new System.Exception("exception_binary_op_must_get_two_operands"));
					}
				}
				else
				{
					throw (new System.Exception("exception_can_not_find_operator"));
				}
			}
		}
	
		/// <summary>
		/// Returns the boolean value of exprStr, with an UNDEFINED result counting as false; blank
		/// input throws exception_not_an_expression.
		/// </summary>
		public virtual bool parseExpression(ReportCompiler compiler, CompilerEnvironmentList envList, string exprStr)
		{
			ReportExpression rv;
			ArrayList elementList = new ArrayList();
			this.compiler = compiler;
			this.envList = envList;
			if (exprStr.Trim() != "")
			{
				generateElementList(elementList, exprStr, 0);
				generateExpressionTree(elementList);
				if (elementList.Count == 1)
				{
					rv = ((ReportExpression) elementList[0]);
					// Every exception from evaluation, including the result-type one thrown just
					// below, is replaced by exception_in_evaluation, so the caller sees no inner
					// message.
					try 
					{
						ReportValue res = rv.evaluate();
						if (res.ObjectType == ReportValue.BOOLEAN)
							return (bool) res.Value;
						else if (res.ObjectType == ReportValue.UNDEFINED)
							return false;
						else
							throw (new System.Exception("exception_illegal_result_type"));
					}
					catch (System.Exception)
					{
						throw (new System.Exception("exception_in_evaluation"));
					}
				}
				else
				{
					throw (new System.Exception("exception_op_and_operands_do_not_match"));
				}
			}
			else
			{
				throw (new System.Exception("exception_not_an_expression"));
			}
		}
	}
}
