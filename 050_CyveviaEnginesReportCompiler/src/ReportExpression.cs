/*
 * Defines the nodes of a report expression tree: an abstract base that ties every node to its
 * evaluator and source position, a literal value node, an address node that reads a field when
 * evaluated, and a function node. A value carries an integer type code and an untyped object. Its
 * typed accessors turn an undefined value into a neutral default, while any other mismatch throws.
 * A function node finds itself in a static table by name and parameter count, evaluates its
 * parameters through the evaluator and computes its result in the constructor, so its inherited
 * evaluate just returns the node.
 */
using System;
using System.Collections;
using System.Xml;

namespace Cyvevia.Engines.ReportCompiler
{

    /// <summary> This abstract class represents an expression in a report, nodes in the expression tree</summary>
	internal abstract class ReportExpression
	{
        // A reference to the Evaluator
		private CompilerExpressionEvaluator evaluator;

		/// <summary>
		/// Compiler and EnvList are read through this evaluator on each use, so a node built with a
		/// null evaluator fails when they are touched.
		/// </summary>
		public virtual CompilerExpressionEvaluator Evaluator => evaluator;

        public virtual ReportCompiler Compiler => evaluator.Compiler;

        public virtual CompilerEnvironmentList EnvList => evaluator.EnvList;

        // The index in the character array where this expression was found.
        // Used to generate error messages
        private int startPos = -1;
		/// <summary>
		/// The position is -1 until set; the index given to the constructor replaces it.
		/// </summary>
		public virtual int StartPos
		{
			get
			{
				return startPos;
			}
			set
			{
				startPos = value;
			}
		}
		
        /// <summary> Evaluates the expression</summary>
        /// <returns>A reportValue of the evaluated expression
        /// </returns>
		internal abstract ReportValue evaluate();

        /// <summary> Constructs a ReportExpression</summary>
        /// <param name="evaluator">the CompilerExpressionEvaluator to use
        /// </param>
        /// <param name="index">the position in the expression
        /// </param>
        public ReportExpression(CompilerExpressionEvaluator evaluator, int index)
		{
			this.evaluator = evaluator;
			this.startPos = index;
		}
	}
    
    /// <summary> This class represent a element in an report, which evaluates to a value</summary>
    internal class ReportValue:ReportExpression
	{
        /// <summary>
        /// NOT_SET_VALUE is what a node holds until a constructor or evaluate assigns a real type.
        /// </summary>
        internal const int NOT_SET_VALUE = -1;
        internal const int UNDEFINED_VALUE = 0;
        internal const int NUMBER_VALUE = 1;
        internal const int STRING_VALUE = 2;
        internal const int BOOLEAN_VALUE = 3;
        internal const int ADDRESS_REF_VALUE = 4;
        internal const int DATE_VALUE = 5;
        internal const int TIME_VALUE = 6;
        // The same codes under the names the evaluator and operators compare with.
        internal const int UNDEFINED = UNDEFINED_VALUE;
        internal const int NUMBER = NUMBER_VALUE;
        internal const int STRING = STRING_VALUE;
        internal const int BOOLEAN = BOOLEAN_VALUE;
        internal const int DATE = DATE_VALUE;

        /// <summary>
        /// Tolerance the empty function uses to treat a number as zero.
        /// </summary>
        internal const double EPSILON = 0.00001;
        private int objectType = NOT_SET_VALUE;

        // The value
        private System.Object value_Renamed;

		public virtual int ObjectType
		{
			get
			{
				return objectType;
			}
			set
			{
				objectType = value;
			}
		}
		
		public virtual System.Object Value
		{
			get
			{
				return value_Renamed;
			}
			set
			{
				value_Renamed = value;
			}
		}
		
		public virtual bool Boolean
		{
			get
			{
				// Undefined reads as false here; the getters below follow the same pattern with
				// 0.0, an empty string and zero-tick DateTimes.
				if (objectType == BOOLEAN_VALUE)
					return (bool)value_Renamed;
				if (objectType == UNDEFINED_VALUE)
					return false;
				throw new System.Exception("Type error: Illegal conversion to boolean");
			}
		}
		
		public virtual double Double
		{
			get
			{
                if (objectType == NUMBER_VALUE)
					return (double) value_Renamed;
                if (objectType == UNDEFINED_VALUE)
					return 0.0;
				throw new System.Exception("Type error: Illegal conversion to double");
			}
		}
		
		public virtual System.String String
		{
			get
			{
				if (objectType == STRING_VALUE)
					return (System.String) value_Renamed;
				if (objectType == UNDEFINED_VALUE)
					return "";
				throw new System.Exception("Type error: Illegal conversion to string");
			}
		}
		
		public virtual System.DateTime Date
		{
			get
			{
				if (objectType == DATE_VALUE)
					return (System.DateTime) value_Renamed;
				if (objectType == UNDEFINED_VALUE)
					return new System.DateTime(0L);
				throw new System.Exception("Type error: Illegal conversion to date");
			}
		}
		
		public virtual System.DateTime Time
		{
			get
			{
				if (objectType == TIME_VALUE)
					return (System.DateTime) value_Renamed;
				if (objectType == UNDEFINED_VALUE)
					return new DateTime(0L);
				throw new System.Exception("Type error: Illegal conversion to time");
			}
		}
		
		public virtual XmlElement AddressRef
		{
			get
			{
				// Unlike the other getters there is no undefined fallback here; only an
				// address-ref value converts.
				if (objectType == ADDRESS_REF_VALUE)
					return (XmlElement) value_Renamed;
				throw new System.Exception("Type error : Illegal conversion to address reference");
			}
		}
		
		/// <summary>
		/// With isUndefined false the node stays NOT_SET with a null value; ReportAddress and
		/// ReportFunction start this way and fill in both later.
		/// </summary>
		public ReportValue(CompilerExpressionEvaluator evaluator, int index, bool isUndefined):base(evaluator, index)
		{
			if (isUndefined)
			{
				value_Renamed = null;
				objectType = UNDEFINED_VALUE;
			}
		}
		
		public ReportValue(CompilerExpressionEvaluator evaluator, System.String value_Renamed, int index):base(evaluator, index)
		{
			this.value_Renamed = value_Renamed;
			objectType = STRING_VALUE;
		}
		
		public ReportValue(CompilerExpressionEvaluator evaluator, double value_Renamed, int index):base(evaluator, index)
		{
			this.value_Renamed = value_Renamed;
			objectType = NUMBER_VALUE;
		}
		
		public ReportValue(CompilerExpressionEvaluator evaluator, bool value_Renamed, int index):base(evaluator, index)
		{
			this.value_Renamed = value_Renamed;
            objectType = BOOLEAN_VALUE;
		}
		
		public ReportValue(CompilerExpressionEvaluator evaluator, ref System.DateTime value_Renamed, bool isDate, int index):base(evaluator, index)
		{
			// Only the ticks are kept, so the stored value has DateTimeKind.Unspecified; isDate
			// picks between the date and time codes.
			this.value_Renamed = new System.DateTime(value_Renamed.Ticks);
			objectType = isDate ? DATE_VALUE : TIME_VALUE;
		}
		
		public ReportValue(CompilerExpressionEvaluator evaluator, System.Xml.XmlElement addrElement, int index):base(evaluator, index)
		{
			value_Renamed = addrElement;
            objectType = ADDRESS_REF_VALUE;
		}
		
		internal override ReportValue evaluate()
		{
			// A literal value is already its own result.
			return this;
		}
	}
    
    
    /// <summary> This class represent a reference to an address in an report, which evaluates to a value</summary>
    internal class ReportAddress:ReportValue
	{
		internal System.String addrRef;
		
		public ReportAddress(CompilerExpressionEvaluator evaluator, String addressRef, int index):base(evaluator, index, false)
		{
			addrRef = addressRef;
		}
		
		internal override ReportValue evaluate()
		{
			// The field is looked up, its handler found and its type read again on each evaluate,
			// so the value follows the current state of the environment's lists.
			System.Xml.XmlElement fldAddressElement = Compiler.GetFieldAddressAttributesForRef(addrRef);
			CompilerAddressInterface addrInterface = Compiler.GetInterfaceThatHandlesAddress(fldAddressElement);
			CompilerFieldType fieldType = addrInterface.getFieldType(EnvList, fldAddressElement);
            
            // Only undefined, boolean, number and string are read; any other field type, dates
            // included, throws here.
            switch (fieldType.get_Renamed())
            {
                case CompilerFieldType.TYPE_UNDEFINED:
                    Value = null;
                    ObjectType = UNDEFINED_VALUE;
                    break;
                case CompilerFieldType.TYPE_BOOLEAN:
                    Value = addrInterface.getBooleanFieldData(EnvList, fldAddressElement);
                    ObjectType = BOOLEAN_VALUE;
                    break;
                case CompilerFieldType.TYPE_NUMBER:
                    Value = addrInterface.getNumberFieldData(EnvList, fldAddressElement);
                    ObjectType = NUMBER_VALUE;
                    break;
                case CompilerFieldType.TYPE_STRING:
                    Value = addrInterface.getStringFieldData(EnvList, fldAddressElement);
                    ObjectType = STRING_VALUE;
                    break;
                default:
                    throw new Exception("Type error : Illegal datatype in expression");
            }
			
			// The node overwrites its own type and value and returns itself, not a new node.
			return this;
		}
	}
    
    
    internal class ReportFunction:ReportValue
    {
        /// <summary>
        /// Shared table of known functions; each entry's index is also the case number the
        /// constructor dispatches on.
        /// </summary>
        internal static Functions[] functions;
    	
        internal FunctionObj function;
        
        private int FunctionNo
        {
        	get
        	{
        		for (var i = 0; i < functions.Length; i++)
				{
					// Names match regardless of case and the parameter count must match too: DATE
					// with three parameters gives 1, while date with two gives -1 and the
					// constructor throws.
					if (functions[i].Name.ToUpper().Equals(function.Name.ToUpper()) && functions[i].ParamCount == function.ParamCount)
                    {
                        return i;
                    }
				}
				return - 1;
			}
		}
		
		public ReportFunction(CompilerExpressionEvaluator evaluator, int index, FunctionObj obj):base(evaluator, index, false)
		{

			function = obj;
			
			// The function is computed here, when the node is built, not in evaluate.
			var functionNo = FunctionNo;
			ReportValue retValue;

			// Dispatch to correct function
			switch (functionNo)
			{
                case 0:
                    retValue = empty(getParam(functionNo, 0));
                    break;
                case 1:
                    retValue = date(getParam(functionNo, 0), getParam(functionNo, 1), getParam(functionNo, 2));
                    break;
                case 2:
                    retValue = time(getParam(functionNo, 0), getParam(functionNo, 1), getParam(functionNo, 2));
                    break;
			default:
				throw new System.Exception(String.Format("Function error : \"{0}\" is not valid", function.Name));
			}
			// Only the result's type and value are copied; the node keeps its own position for
			// error messages.
			ObjectType = retValue.ObjectType;
			Value = retValue.Value;
		}
		
		private ReportValue getParam(int functionNo, int paramIndex)
		{
			// List of functions and expressions
			ArrayList expressionList = new ArrayList();
			
			// Get the elements in the expression
			Evaluator.generateElementList(expressionList, function.getParam(paramIndex), StartPos);
			
			// Check if there is only an address/value
			if (expressionList.Count == 1 && 
				functions[functionNo].getParam(paramIndex) == 1 && 
				expressionList[0] is ReportAddress)
			{
			    // A parameter declared with code 1 and written as a single address is not
			    // evaluated; the field address element itself is wrapped as an address-ref value,
			    // which empty reads.
			    var oldRefAddress = (ReportAddress) expressionList[0];
				return new ReportValue(oldRefAddress.Evaluator, Compiler.GetFieldAddressAttributesForRef(oldRefAddress.addrRef), oldRefAddress.StartPos);
			}
				
			// Generate expressiontree
			Evaluator.generateExpressionTree(expressionList);
			
			// Check for errors 
			if (expressionList.Count == 1)
            {
                // The tree builder has to reduce the list to one root; otherwise the error names
                // the parameter counting from 1, so index 0 is reported as parameter 1.
                var expression = (ReportExpression)expressionList[0];				
				return expression.evaluate();
            }
			throw new Exception(String.Format("Parameter error : function \"{0}\" parameter {1} is not a valid expression", function.Name, Convert.ToString(paramIndex + 1)));
		}
		
		    private static void setFunction(int index, string name, int[] params_Renamed, int result)
            {
                // The index must fall within the three slots the static constructor creates.
                functions[index] = new Functions(name, params_Renamed, result);
            }
        
        static ReportFunction()
	    {
            // Slot order must match the dispatch cases: 0 empty, 1 date, 2 time. Parameter code 1
            // marks an address reference, and any other code is evaluated as an expression.
            functions = new Functions[3];
            var parameters = new[]{1};
            setFunction(0, "empty", parameters, CompilerFieldType.TYPE_BOOLEAN);
            parameters = new[]{2,2,2};
            setFunction(1, "date", parameters, ReportValue.DATE_VALUE);
            parameters = new[]{2,2,2};
            setFunction(2, "time", parameters, ReportValue.DATE_VALUE);
        }

        private ReportValue empty(ReportValue addrRef)
        {
            bool isEmpty = true;

            // The parameter is expected to hold an address element, as getParam returns for a lone
            // address.
            var fldAddressElement = (XmlElement) addrRef.Value;
            var addrInterface = Compiler.GetInterfaceThatHandlesAddress(fldAddressElement);
            // Without a handler for the address, the function throws instead of returning a
            // result.
            if (addrInterface != null)
		    {
                int fldtype = addrInterface.getFieldType(EnvList, fldAddressElement).get_Renamed();
			    switch (fldtype)
			    {
			    case CompilerFieldType.TYPE_BOOLEAN: 
				    // Empty means false for booleans, within EPSILON of zero for numbers (0.000005
				    // counts, 0.00002 does not), an empty string, a zero-tick date, and always for
				    // undefined; time and image fields are never empty.
				    isEmpty = !addrInterface.getBooleanFieldData(EnvList, fldAddressElement);
				    break;
			    case CompilerFieldType.TYPE_NUMBER: 
				    isEmpty = System.Math.Abs(addrInterface.getNumberFieldData(EnvList, fldAddressElement)) < EPSILON;
				    break;
			    case CompilerFieldType.TYPE_STRING: 
				    isEmpty = addrInterface.getStringFieldData(EnvList, fldAddressElement).Equals("");
				    break;
			    case CompilerFieldType.TYPE_DATE: 
				    isEmpty = addrInterface.getDateFieldData(EnvList, fldAddressElement).Ticks == 0L;
				    break;
			    case CompilerFieldType.TYPE_TIME: 
				    isEmpty = false;
				    break;
			    case CompilerFieldType.TYPE_IMAGE: 
				    isEmpty = false;
				    break;
			    case CompilerFieldType.TYPE_UNDEFINED: 
				    isEmpty = true;
				    break;
			    default: 
				    throw new System.Exception(String.Format("Error : function empty do not recognize \"{0}\" as a type", Convert.ToString(fldtype)));
			    }
			    return new ReportValue(Evaluator, isEmpty, StartPos);
		    }
		    else
			    throw new System.Exception("Can not find interface that handles address");
        }
        // ------------------------ Function implementations --------------------------
        

        private ReportValue date(ReportValue year, ReportValue month, ReportValue day)
        {
            // Each part is cast to int, which truncates, so 2.9 as the month gives 2; parts out of
            // range make the DateTime constructor throw.
            var value = new DateTime((int)year.Double, (int)month.Double, (int)day.Double);
            return new ReportValue(Evaluator, ref value, true, StartPos);
        }

        private ReportValue time(ReportValue hour, ReportValue minute, ReportValue second)
        {
            // The time is placed on day one of year one; hour, minute and second are truncated the
            // same way and must be valid clock values, or the constructor throws.
            var value = new DateTime(1, 1, 1, (int) hour.Double, (int) minute.Double, (int) second.Double);
            return new ReportValue(Evaluator, ref value, false, StartPos);
        }
	}
}
