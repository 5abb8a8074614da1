/*
 * Shows a modal dialog describing an error reply. Execute creates the form, Init logs the caption
 * with the JSON and fills the labels from whichever error shape the JSON has, then the form is
 * shown and freed.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace BvErrorFormUnit
{
    [Borland.Delphi.TUnitName("BvErrorFormUnit")]
    public class TBvErrorForm : Borland.Vcl.TForm
    {
        public Borland.Vcl.TLabel ErrorCodeLabel;
        public Borland.Vcl.TLabel ErrorMessageLabel;
        public Borland.Vcl.TButton CloseButton;
        public Borland.Vcl.TLabel DetailsLabel;

        /// <summary>
        /// Handles three shapes: a non-empty kod uses kod, text and the detaljinformation list;
        /// otherwise a non-empty name uses name and message; otherwise the whole JSON text is shown
        /// with an empty code label.
        /// </summary>
        internal void Init(string aCaption, JsonUnit.IJsonObject aJson)
        {
            int i;
            int lastIndex;
            JsonUnit.IJsonArray Details;
            JsonUnit.IJsonObject Detail;

            BvXbrlLogUnit.TBvXbrlLog.GetInstance().AddText(
                Borland.Vcl.Units.SysUtils.Format("%s %s", new object[] {aCaption, aJson.ToString()}));

            Caption = aCaption;
            DetailsLabel.Caption = "";
            if (!string.IsNullOrEmpty(aJson.GetValue("kod")))
            {
                // The label's existing caption serves as the format template, so its design-time
                // text must carry a %s; Execute creating a fresh form each time keeps that
                // template intact.
                ErrorCodeLabel.Caption = Borland.Vcl.Units.SysUtils.Format(ErrorCodeLabel.Caption,
                    new object[] {aJson.GetValue("kod")});
                ErrorMessageLabel.Caption = aJson.GetValue("text");
                Details = aJson.GetArray("detaljinformation");
                if (Details != null)
                {
                    lastIndex = Details.Count() - 1;
                    for (i = 0; i <= lastIndex; i++)
                    {
                        try
                        {
                            // Each detail adds one line of the form kod, text; an entry that is
                            // not an object or fails to read is skipped, so two good details and
                            // one bad one still give two lines.
                            Detail = (JsonUnit.IJsonObject) Details.GetItem(i);
                            DetailsLabel.Caption = DetailsLabel.Caption + Borland.Vcl.Units.SysUtils.Format("%s, %s\r\n",
                                new object[] {Detail.GetValue("kod"), Detail.GetValue("text")});
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
            }
            else if (!string.IsNullOrEmpty(aJson.GetValue("name")))
            {
                ErrorCodeLabel.Caption = Borland.Vcl.Units.SysUtils.Format(ErrorCodeLabel.Caption,
                    new object[] {aJson.GetValue("name")});
                ErrorMessageLabel.Caption = aJson.GetValue("message");
            }
            else
            {
                ErrorCodeLabel.Caption = "";
                ErrorMessageLabel.Caption = aJson.ToString();
            }
        }

        public static void Execute(string aCaption, JsonUnit.IJsonObject aJson)
        {
            // Created without an owner, so the Free in the finally block is what releases it, even
            // if Init or ShowModal throws.
            BvErrorFormUnit.TBvErrorForm BvErrorForm = new BvErrorFormUnit.TBvErrorForm(null)
            ;
            try
            {
                //#22752 Hantera fel vid uppladdning
                BvErrorForm.Init(aCaption, aJson);
                BvErrorForm.ShowModal();
            }
            finally
            {
                BvErrorForm.Free();
            }
        }

        public TBvErrorForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }
}
