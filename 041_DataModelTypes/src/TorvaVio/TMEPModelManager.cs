using Borland.Vcl;
using Borland.Delphi;
using DataModelTypes;
using System.Windows.Forms;

namespace TorvaVio
{
    /// <summary>
    /// Abstract, so an IMEPModelManager comes only from a concrete subclass.
    /// </summary>
    public abstract partial class TMEPModelManager : IMEPModelManager
    {
    }
}
