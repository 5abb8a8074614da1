// Stand-in for Prism.Ioc.IContainerProvider (Prism is not served): resolves from the application's container.
using System;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);
    }
}
