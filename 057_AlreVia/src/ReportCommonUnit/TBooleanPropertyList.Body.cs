using System.Collections.Generic;

namespace ReportCommonUnit
{
    /// <summary>Named yes/no properties (of a page layer: background, inactive ...), each set or not.</summary>
    public partial class TBooleanPropertyList
    {
        internal readonly Dictionary<string, bool> FProperties = new Dictionary<string, bool>();

        public void SetProperty(string Name, bool Value)
        {
            FProperties[Name] = Value;
        }

        /// <summary>Whether the property is set to the value (a property not set is neither yes nor no).</summary>
        public bool IsSet(string Name, bool Value)
        {
            bool Set;
            return FProperties.TryGetValue(Name, out Set) && Set == Value;
        }

        /// <summary>The names of the properties set.</summary>
        public IEnumerable<string> Names
        {
            get { return FProperties.Keys; }
        }

        public void Dispose()
        {
            FProperties.Clear();
        }

        public void Free()
        {
            Dispose();
        }

        public partial class ag
        {
            public static ag pf;
        }
    }
}
