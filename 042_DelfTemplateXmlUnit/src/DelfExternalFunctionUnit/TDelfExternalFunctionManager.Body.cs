using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DelfTypesUnit;

namespace DelfExternalFunctionUnit
{
    /// <summary>
    /// The external functions known by name (case ignored): function objects and methods; Execute
    /// calls the one named with the parameters of a message.
    /// </summary>
    public partial class TDelfExternalFunctionManager
    {
        static TDelfExternalFunctionManager FInstance;
        readonly Dictionary<string, TDelfExternalFunctionEvent> FFunctions = new Dictionary<string, TDelfExternalFunctionEvent>(StringComparer.OrdinalIgnoreCase);
        readonly List<TDelfExternalFunction> FOwned = new List<TDelfExternalFunction>();

        public static TDelfExternalFunctionManager GetInstance()
        {
            if (FInstance == null)
                FInstance = new TDelfExternalFunctionManager();
            return FInstance;
        }

        /// <summary>Adds the function under its name (the manager then owns it), in place of one added before under that name.</summary>
        public void Add(TDelfExternalFunction Function)
        {
            FOwned.Add(Function);
            FFunctions[Function.Name] = (Name, ParamAndResult) => Function.DispatchFunction(ParamAndResult);
        }

        public void Add([In] string Name, TDelfExternalFunctionEvent Function)
        {
            FFunctions[Name] = Function;
        }

        public void Delete([In] string Name)
        {
            FFunctions.Remove(Name);
        }

        public bool Exists([In] string Name)
        {
            return FFunctions.ContainsKey(Name);
        }

        /// <summary>Calls the function named Name for the message (its node and parameters); false when no function has that name.</summary>
        public bool Execute([In] string Name, TDelfExternalParamAndResult ParamAndResult)
        {
            TDelfExternalFunctionEvent Function;
            if (!FFunctions.TryGetValue(Name, out Function))
                return false;
            Function(Name, ParamAndResult);
            return true;
        }

        public void Dispose()
        {
            FFunctions.Clear();
            FOwned.Clear();
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
    }
}
