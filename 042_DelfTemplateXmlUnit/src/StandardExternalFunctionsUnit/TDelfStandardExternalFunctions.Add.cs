/*
 * Registers the unit's standard external functions with the shared function manager, at most once
 * per run because of the Added flag. Most functions are added as objects; the two page functions
 * are added under explicit names as delegates that forward to static methods.
 */
using DelfExternalFunctionUnit;

namespace StandardExternalFunctionsUnit
{
    public partial class TDelfStandardExternalFunctions
    {
        /// <summary>
        /// Adds the unit's functions to the function manager, once (Added): Trim, TrimLeft, TrimRight,
        /// Implode, EndlessSort, EndlessAdd, EndlessInsert, CreateForm, DeleteForm, ChangeInstanceNo,
        /// IsPdfReaderInstalled, OpenPdfFile, StartHtmlBrowser, GetUserId, NumToString, StringToDate,
        /// EnableUndo, and the page functions GotoPage and GotoPageReplace (named after their methods).
        /// </summary>
        public static void AddFunctions()
        {
            // Initialize in the unit class calls this too, so a repeat call must return here
            // rather than add every function a second time.
            if (Added)
                return;
            TDelfExternalFunctionManager Manager = TDelfExternalFunctionManager.GetInstance();
            Manager.Add(new TTrimExternalFunction());
            Manager.Add(new TTrimLeftExternalFunction());
            Manager.Add(new TTrimRightExternalFunction());
            Manager.Add(new TImplodeExternalFunction());
            Manager.Add(new TEndlessSortExternalFunction());
            Manager.Add(new TEndlessAddExternalFunction());
            Manager.Add(new TEndlessInsertExternalFunction());
            Manager.Add(new TCreateFormExternalFunction());
            Manager.Add(new TDeleteFormExternalFunction());
            Manager.Add(new TChangeInstanceNoExternalFunction());
            Manager.Add(new TIsPdfReaderInstalledExternalFunction());
            Manager.Add(new TOpenPdfFileExternalFunction());
            Manager.Add(new TStartHtmlBrowserExternalFunction());
            Manager.Add(new TGetUserIdExternalFunction());
            Manager.Add(new TNumToStringExternalFunction());
            Manager.Add(new TStringToDateExternalFunction());
            Manager.Add(new TMarkUndoExternalFunction());
            // These functions have no object of their own: each lambda passes the class reference
            // instance as Self, along with the name and the parameter list it receives.
            Manager.Add("GotoPage", (Name, ParamAndResult) => TGotoPageExternalFunction.ExternalGotoPage(TGotoPageExternalFunction.TMetaClass.Instance, Name, ParamAndResult));
            Manager.Add("GotoPageReplace", (Name, ParamAndResult) => TGotoPageExternalFunction.ExternalGotoPageReplace(TGotoPageExternalFunction.TMetaClass.Instance, Name, ParamAndResult));
            // Set only after every Add has returned.
            Added = true;
        }
    }
}
