using Borland.Vcl;

namespace IDelphiFormServiceUnit
{
    /// <summary>
    /// Shows and frees the Delphi forms of the units: a form is shown modally and its modal result
    /// returned; FreeForm frees it afterwards.
    /// </summary>
    [Borland.Delphi.TUnitName("IDelphiFormServiceUnit")]
    public static class TDelphiFormServiceHelper
    {
        public static TModalResult ShowModal(TCustomForm Form, TDelphiFormOptions Options = null)
        {
            return Form.ShowModal();
        }

        public static void FreeForm(TCustomForm Form)
        {
            if (Form != null)
                Form.Free();
        }
    }
}
