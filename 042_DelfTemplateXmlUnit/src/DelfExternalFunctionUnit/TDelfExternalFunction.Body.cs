using System.Runtime.InteropServices;

namespace DelfExternalFunctionUnit
{
    /// <summary>A function the form code calls by name; DispatchFunction reads the parameters and sets the result.</summary>
    public abstract partial class TDelfExternalFunction
    {
        readonly string FName;

        protected TDelfExternalFunction([In] string Name)
        {
            FName = Name;
        }

        public string Name
        {
            get { return FName; }
        }

        public abstract void DispatchFunction(TDelfExternalParamAndResult ParamAndResult);

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free(this);
        }
    }
}
