using System;

namespace DelfXbrlTypes
{
    public partial class TDelfXbrlValueDefinition : IDisposable
    {
    }

    public partial class TDelfXbrlValueDefinitionList : IDisposable
    {
    }

    public partial class TDelfXbrlTupleValueDefinition : IDisposable
    {
    }

    public partial class TDelfXbrlTupleValueDefinitionList : IDisposable
    {
    }
}
