using System.Collections;

namespace Cyvevia.Engines.ReportCompiler
{
    /// <summary> This class represents a report function when it's a temporary object. 
    /// It contains the function function's parameters as strings, to be converted 
    /// into numbers later.
    /// 
    /// </summary>
    internal class FunctionObj
    {
        internal virtual string Name
        {
        	get
        	{
        		return name;
        	}
        	set
        	{
                name = value;
        	}
        }
        internal virtual int ParamCount => params_Renamed.Count;

        /// <summary>
        /// Stored here for the parser to set and read. This class never uses it.
        /// </summary>
        internal virtual int JumpOver
        {
            get => jumpOver;
            set => jumpOver = value;
        }

        private string name = "";
        private int jumpOver;
        private ArrayList params_Renamed = new ArrayList();

        public FunctionObj() {
        }

        internal virtual void addParam(string paramStr)
		{
			params_Renamed.Add(paramStr);
		}

		internal virtual string getParam(int index)
		{
			return (string) (params_Renamed[index]);
		}
	}
}
