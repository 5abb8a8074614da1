using DelfExternalFunctionUnit;

namespace ModelManagerExtFuncUnit
{
    public partial class TModelManagerExternalFunctions
    {
        /// <summary>
        /// Adds the model manager's functions to the function manager (Clear takes them out again):
        /// Ask and AskInMuteMode (the question, which keeps the mute state or is told whether to
        /// show), Msg and MsgInMuteMode (the message, likewise), DateFromDatepanel and ChangeCurrFld.
        /// </summary>
        public static void AddFunctions()
        {
            TDelfExternalFunctionManager Manager = TDelfExternalFunctionManager.GetInstance();
            TAskFuncExternalFunction Ask = new TAskFuncExternalFunction();
            TMessageExternalFunction Message = new TMessageExternalFunction();
            Manager.Add(TAskFuncExternalFunction.txtAskFunc, (Name, ParamAndResult) => TAskFuncExternalFunction.ExternalAsk(Ask, Name, ParamAndResult));
            Manager.Add("AskInMuteMode", (Name, ParamAndResult) => TAskFuncExternalFunction.ExternalAsk(Ask, Name, ParamAndResult));
            Manager.Add("Msg", (Name, ParamAndResult) => TMessageExternalFunction.ExternalMessage(Message, Name, ParamAndResult));
            Manager.Add("MsgInMuteMode", (Name, ParamAndResult) => TMessageExternalFunction.ExternalMessage(Message, Name, ParamAndResult));
            Manager.Add(new TDateFromDatePanelExternalFunction());
            Manager.Add(new TChangeCurrFldExternalFunction());
        }
    }

    public partial class TAskFuncExternalFunction
    {
        /// <summary>
        /// Whether the question is answered without being shown (the answer in anAnswer); no
        /// question is muted here, so it is always shown.
        /// </summary>
        public virtual bool MuteQuestion(string aQuestion, ref CYVEVIAMessagesUnit.TAskMsgResult anAnswer)
        {
            return false;
        }
    }
}
