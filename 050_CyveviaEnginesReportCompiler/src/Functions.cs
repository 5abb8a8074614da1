namespace Cyvevia.Engines.ReportCompiler {

    /// <summary>
    /// Describes one callable expression function. The name and parameter count together select it,
    /// and the name match ignores case.
    /// </summary>
    internal class Functions
    {
    	
        // Name that together with number of parameters identifies the function
        private string name;
    	
        // Fixed number of parameters, none of variable length as needed
        // int arrays builds each parameter meaning computed expression or address ref (1)

        private int[] params_Renamed;
    	
        // Currently all supported gives boolean (4), number (2), string (3), or date (5)
        private int result;

        public Functions(string name, int[] params_Renamed, int result) {
            this.name = name;
        this.params_Renamed = params_Renamed;
        this.result = result;
    }

        public virtual string Name => name;

        public virtual int getParam(int index) {
        // A parameter kind of 1 means an address reference is passed unevaluated. Other kinds are
        // evaluated expressions.
        return params_Renamed[index];
    }

        public virtual int ParamCount => params_Renamed.Length;
        public virtual int Result => result;
    }
}
