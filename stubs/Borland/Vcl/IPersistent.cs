// Stand-in for Borland.Vcl's IPersistent (Classes unit): what a persistent object does for the VCL's streaming and assignment.
using System;

namespace Borland.Vcl
{
    public interface IPersistent
    {
        void AssignTo(MarshalByRefObject Dest);
        void DefineProperties(TFiler Filer);
        MarshalByRefObject GetOwner();
    }
}
