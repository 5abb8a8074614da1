namespace IDelphiFormServiceUnit
{
    /// <summary>
    /// The form service of a program that shows the Delphi forms itself (TDelphiFormServiceHelper
    /// shows them modally): registered in the Delphi unity container at start.
    /// </summary>
    [Borland.Delphi.TUnitName("IDelphiFormServiceUnit")]
    public class TDelphiFormServiceMock
    {
        public static void RegisterInUnity()
        {
            DelphiUnityUnit.TDelphiUnity.GetInstance().RegisterTypeAsSingelton(typeof(TDelphiFormServiceMock), new TDelphiFormServiceMock());
        }
    }
}
