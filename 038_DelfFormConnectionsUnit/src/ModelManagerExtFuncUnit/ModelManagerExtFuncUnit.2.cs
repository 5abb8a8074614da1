/*
 * Provides a static question hook that always returns false, alongside several empty partial
 * external-function classes.
 */
using DelfExternalFunctionUnit;

namespace ModelManagerExtFuncUnit
{
    public partial class TAskFuncExternalFunction
    {
        /// <summary>
        /// anAnswer is never assigned, so the caller's value comes back unchanged.
        /// </summary>
        public static bool MuteQuestion(string aQuestion, ref CYVEVIAMessagesUnit.TAskMsgResult anAnswer)
        {
            bool a = false;
            return a;
        }
    }

    public partial class TModelManagerExternalFunctions
    {
    }

    partial class TMessageExternalFunction
    {
    }

    partial class TDateFromDatePanelExternalFunction : TDelfExternalFunction
    {
    }

    partial class TChangeCurrFldExternalFunction : TDelfExternalFunction
    {
    }
}
