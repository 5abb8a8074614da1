// Stand-in for Borland.Vcl's persistent-object interface that TComponent descendants implement explicitly (the same members as IStreamPersist, under the name 007, 043 and 048 use).
using System;

namespace Borland.Vcl
{
    public interface __n55dcf512b8b3d981086a5e3e
    {
        void AssignTo(MarshalByRefObject Dest);
        void DefineProperties(TFiler Filer);
        MarshalByRefObject GetOwner();
    }
}
