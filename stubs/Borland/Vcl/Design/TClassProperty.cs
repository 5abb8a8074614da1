// Stand-in for the Delphi IDE's TClassProperty (design-time property editor for object properties), with its class reference; plain holder.
using System;
using System.Runtime.InteropServices;
using Borland.Vcl.Design.DesignIntf;

namespace Borland.Vcl.Design
{
    public class TClassProperty
    {
        [CLSCompliant(false)]
        public class MetaTClassProperty : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly MetaTClassProperty Instance = new MetaTClassProperty();
            public static MetaTClassProperty StaticClassInfo { get { return Instance; } }
            public static MetaTClassProperty __Meta;

            public MetaTClassProperty() { FInstanceTypeHandle = typeof(TClassProperty).TypeHandle; }

            public virtual object Create([In] IDesigner ADesigner, int APropCount) { return new TClassProperty(ADesigner, APropCount); }
        }

        public readonly IDesigner Designer;
        public readonly int PropCount;

        public TClassProperty([In] IDesigner ADesigner, int APropCount)
        {
            Designer = ADesigner;
            PropCount = APropCount;
        }
    }
}
