using System.Collections.Generic;
using Borland.Delphi;

namespace StoredProcedureCacheUnit
{
    /// <summary>
    /// The parameter types of the database's stored procedures, by procedure name (in the order of
    /// the procedure's parameters), so that calls can hand over their values typed.
    /// </summary>
    [TUnitName("StoredProcedureCacheUnit")]
    public class TStoredProcedureCache
    {
        internal readonly Dictionary<string, List<TPSParamType>> FParamTypes = new Dictionary<string, List<TPSParamType>>(System.StringComparer.OrdinalIgnoreCase);

        /// <summary>Sets the parameter types of procedure ASPName (replacing earlier ones).</summary>
        public void AddParamArrayToSP(string ASPName, TPSParamType[] AParamTypes)
        {
            FParamTypes[ASPName] = new List<TPSParamType>(AParamTypes);
        }

        /// <summary>
        /// As AddParamArrayToSP, followed by the types of ATableName's extended columns, which the
        /// procedure takes after its own parameters.
        /// </summary>
        public void AddParamArrayToSP(string ASPName, TPSParamType[] AParamTypes, AMExtendedTableInfoUnit.TAMExtendedTableList AExtendedTableList, string ATableName)
        {
            List<TPSParamType> Types = new List<TPSParamType>(AParamTypes);
            Types.AddRange(AExtendedTableList.GetParamTypes(ATableName));
            FParamTypes[ASPName] = Types;
        }

        /// <summary>The parameter types of procedure ASPName; null when it has none registered.</summary>
        public TPSParamType[] GetParamTypes(string ASPName)
        {
            List<TPSParamType> Types;
            return FParamTypes.TryGetValue(ASPName, out Types) ? Types.ToArray() : null;
        }
    }
}
