/*
 * Implements external functions for a question, a message, a date taken from a date panel and a
 * current-field change. Each one reads its arguments from a TDelfExternalParamAndResult and writes
 * its result back to it, after checking the argument count and kinds with ValidParameters. The
 * question and message functions show nothing when the package's disDelfMuteState bit or an
 * explicit argument suppresses them. Afterwards they set the top FocusNextField entry to false, if
 * there is one. DateFromDatepanel and ChangeCurrFld find the caller's model from BinPathObj (the
 * form id taken from the path, the instance and the root) and work through its TDelfView. Clear
 * removes six function names from the TDelfExternalFunctionManager singleton.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using DelfExternalFunctionUnit;
using DelfModelManagerUnit;
using DelfModelUnit;
using SimpleObjects;

namespace ModelManagerExtFuncUnit
{
  [TUnitName("ModelManagerExtFuncUnit")]
  public partial class TModelManagerExternalFunctions
  {
    /// <summary>
    /// Does nothing when no manager instance exists; four of the six names are given as literals
    /// rather than as class constants.
    /// </summary>
    public static void Clear()
    {
      TDelfExternalFunctionManager delfExternalFunctionManager = TDelfExternalFunctionManager.GetInstance();
      if (delfExternalFunctionManager != null)
      {
        delfExternalFunctionManager.Delete(TAskFuncExternalFunction.txtAskFunc);
        delfExternalFunctionManager.Delete("AskInMuteMode");
        delfExternalFunctionManager.Delete("Msg");
        delfExternalFunctionManager.Delete("MsgInMuteMode");
        delfExternalFunctionManager.Delete(TDateFromDatePanelExternalFunction.txtDateFromDatepanel);
        delfExternalFunctionManager.Delete(TChangeCurrFldExternalFunction.txtChangeCurrFld);
      }
    }
  }


  [TUnitName("ModelManagerExtFuncUnit")]
  public partial class TAskFuncExternalFunction
  {
    public const string txtAskFunc = "Ask";

    /// <summary>
    /// Only three parameters are accepted, in one of two qualifier patterns that differ only in the
    /// third entry (3 or 11). flag records that the first pattern matched; if neither pattern
    /// matches, the method returns without writing any result.
    /// </summary>
    public static void ExternalAsk(TAskFuncExternalFunction Self, [In] string Name, TDelfExternalParamAndResult ParamAndResult)
    {
      bool flag = false;
      CYVEVIAMessagesUnit.TAskMsgResult tAskMsgResult;
      CYVEVIAMessagesUnit.TAskMsgResult tAskMsgResult2 = CYVEVIAMessagesUnit.TAskMsgResult.mrOK;
      bool flag2;
      CYVEVIAMessagesUnit.TAskMsgDefaultBtn tAskMsgDefaultBtn;
      if (ParamAndResult.ParameterCount == 3)
      {
        TDelfExternalParamAndResult delfExternalParamAndResult = ParamAndResult;
        int[] qualifiers = new int[3];
        qualifiers[0] = 8;
        qualifiers[1] = 8;
        qualifiers[2] = 3;
        flag = delfExternalParamAndResult.ValidParameters(qualifiers);
      }
      if (!flag)
      {
        if (ParamAndResult.ParameterCount != 3)
        {
          return;
        }
        TDelfExternalParamAndResult delfExternalParamAndResult2 = ParamAndResult;
        int[] qualifiers2 = new int[3];
        qualifiers2[0] = 8;
        qualifiers2[1] = 8;
        qualifiers2[2] = 11;
        if (!delfExternalParamAndResult2.ValidParameters(qualifiers2))
        {
          return;
        }
      }
      string @string = ParamAndResult.get_Parameters(0).AsString;
      string string2 = ParamAndResult.get_Parameters(1).AsString;
      if (flag)
      {
        int asInteger = ParamAndResult.get_Parameters(2).AsInteger;
        // First form: a non-zero third parameter makes OK the default button and zero makes Cancel
        // the default, while muting follows the package's disDelfMuteState bit.
        tAskMsgDefaultBtn = ((asInteger != 0) ? CYVEVIAMessagesUnit.TAskMsgDefaultBtn.db_Ok : CYVEVIAMessagesUnit.TAskMsgDefaultBtn.db_Cancel);
        flag2 = ((DelfInterfaceUnit.TDelfInterface.GetInstance().GetDelfStates(ParamAndResult.BinPathObj.Package) & DelfInterfaceUnit.TDelfInterfaceStateSet.disDelfMuteState) != 0);
      }
      else
      {
        // Second form: the caller decides, so a true third parameter shows the question, false
        // suppresses it, and OK is always the default.
        flag2 = !ParamAndResult.get_Parameters(2).AsBoolean;
        tAskMsgDefaultBtn = CYVEVIAMessagesUnit.TAskMsgDefaultBtn.db_Ok;
      }
      // A suppressed question leaves the answer at mrOK, so a muted Ask returns true.
      tAskMsgResult = CYVEVIAMessagesUnit.TAskMsgResult.mrOK;
      if (!flag2)
      {
        // When MuteQuestion supplies a stored answer, no dialog is shown, and only a Cancel answer
        // is taken over; any other stored answer still yields OK.
        if (Self.MuteQuestion(@string, ref tAskMsgResult2))
        {
          if (tAskMsgResult2 == CYVEVIAMessagesUnit.TAskMsgResult.mrCancel)
          {
            tAskMsgResult = tAskMsgResult2;
          }
        }
        else
        {
          // Example: Ask("Delete?", "t", 0) while not muted and with no stored answer shows an
          // OK/Cancel dialog with Cancel preselected, and choosing OK makes the result true.
          tAskMsgResult = CYVEVIAMessagesUnit.TMEPMessages.AskMsg(0, @string,
            CYVEVIAMessagesUnit.TAskMsgBtn.abOkCancel, string2, "", tAskMsgDefaultBtn);
        }
      }
      ParamAndResult.ResultAsBoolean = (tAskMsgResult == CYVEVIAMessagesUnit.TAskMsgResult.mrOK);

      // An empty FocusNextField list is left untouched; otherwise only its top boolean is set to
      // false.
      if (((TOrderedList)(object)DelfViewUnit.TDelfView.FocusNextField).Count() > 0)
      {
        ((TBooleanObject)((TOrderedList)(object)DelfViewUnit.TDelfView.FocusNextField).Peek()).Value = false;
      }
    }
  }

  internal class TMessageExternalFunction
  {
    /// <summary>
    /// flag means "show nothing" and starts true. Any parameter count other than 3 or 4, or a type
    /// mismatch, therefore shows no message, yet the result is still set to true.
    /// </summary>
    public static void ExternalMessage(TMessageExternalFunction Self, [In] string Name, TDelfExternalParamAndResult ParamAndResult)
    {
      bool flag = true;
      CYVEVIAMessagesUnit.TErrMsgKind kind;
      if (ParamAndResult.ParameterCount == 3)
      {
        TDelfExternalParamAndResult delfExternalParamAndResult = ParamAndResult;
        int[] qualifiers = new int[3];
        qualifiers[0] = 8;
        qualifiers[1] = 8;
        qualifiers[2] = 8;
        if (delfExternalParamAndResult.ValidParameters(qualifiers))
        {
          flag = ((DelfInterfaceUnit.TDelfInterface.GetInstance().GetDelfStates(ParamAndResult.BinPathObj.Package)
            & DelfInterfaceUnit.TDelfInterfaceStateSet.disDelfMuteState) != 0);
        }
      }
      else if (ParamAndResult.ParameterCount == 4)
      {
        TDelfExternalParamAndResult delfExternalParamAndResult2 = ParamAndResult;
        int[] qualifiers2 = new int[4];
        qualifiers2[0] = 8;
        qualifiers2[1] = 8;
        qualifiers2[2] = 8;
        qualifiers2[3] = 11;
        if (delfExternalParamAndResult2.ValidParameters(qualifiers2))
        {
          // Four-parameter form: a true fourth parameter shows the message and false hides it,
          // whatever the mute state is.
          flag = !ParamAndResult.get_Parameters(3).AsBoolean;
        }
      }
      if (!flag)
      {
        // The kind letter is upper-cased first, so "f" and "F" both give an error, and any other
        // letter falls back to a warning, the same as "V".
        string text = SysUtils.AnsiUpperCase(ParamAndResult.get_Parameters(0).AsString);
        if (text == "I")
        {
          kind = CYVEVIAMessagesUnit.TErrMsgKind.emsgInfo;
        }
        else if (text == "V")
        {
          kind = CYVEVIAMessagesUnit.TErrMsgKind.emsgWarning;
        }
        else if (text == "F")
        {
          kind = CYVEVIAMessagesUnit.TErrMsgKind.emsgError;
        }
        else
        {
          kind = CYVEVIAMessagesUnit.TErrMsgKind.emsgWarning;
        }
        CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(kind, 0, ParamAndResult.get_Parameters(1).AsString, ParamAndResult.get_Parameters(2).AsString, "");
      }
      ParamAndResult.ResultAsBoolean = true;

      // The same FocusNextField update as in ExternalAsk.
      if (((TOrderedList)(object)DelfViewUnit.TDelfView.FocusNextField).Count() > 0)
      {
        ((TBooleanObject)((TOrderedList)(object)DelfViewUnit.TDelfView.FocusNextField).Peek()).Value = false;
      }
    }
  }

  /// <summary>
  /// Returns, as a string, a date taken from a panel of the calling form's view, or nothing when
  /// the parameters don't match or any lookup fails.
  /// </summary>
  internal class TDateFromDatePanelExternalFunction : TDelfExternalFunction 
  {
    internal const string txtDateFromDatepanel = "DateFromDatepanel";
    
    public TDateFromDatePanelExternalFunction()
      : base(txtDateFromDatepanel)
    {
    }

    public override void DispatchFunction(TDelfExternalParamAndResult ParamAndResult)
    {
      bool flag = false;
      TDelfExternalParamAndResult delfExternalParamAndResult = ParamAndResult;
      int[] qualifiers = new int[2];
      qualifiers[0] = 8;
      qualifiers[1] = 8;
      if (delfExternalParamAndResult.ValidParameters(qualifiers))
      {
        int panelNo = SysUtils.StrToInt(ParamAndResult.get_Parameters(0).AsString);
        string text = ParamAndResult.get_Parameters(1).AsString;
        TDateTime value;
        try
        {
          value = SysUtils.StrToDate(text);
        }
        catch (Exception)
        {
          // A date string that can't be parsed is replaced by today's date before the panel is
          // asked.
          value = DateUtils.Today();
        }
        string formIdFromPath = DelfFormsUnit.TDelfForms.GetFormIdFromPath(ParamAndResult.BinPathObj.ToStringPath());
        int instance = ParamAndResult.BinPathObj.Instance;
        // The root picks the model manager, and the form id together with the instance picks the
        // model whose view is queried.
        TDelfModelManager delfModelManager = TDelfModelManager.FindModelManager(ParamAndResult.BinPathObj.Root);
        if (delfModelManager != null)
        {
          TDelfModel delfModel = delfModelManager.FindModel(formIdFromPath, instance);
          if (delfModel != null)
          {
            object view = delfModel.GetView();
            if (view != null && view is DelfViewUnit.TDelfView)
            {
              // panelNo is narrowed to ushort without a range check, so 65537 becomes 1.
              TDateTime value2 = (view as DelfViewUnit.TDelfView).Commands.DateFromDatePanel((ushort)panelNo, value);
              // A positive date is formatted with DateToStr; otherwise the caller's own text is
              // returned unchanged, not the today fallback.
              if (value2 > 0)
              {
                ParamAndResult.ResultAsString = SysUtils.DateToStr(value2);
              }
              else
              {
                ParamAndResult.ResultAsString = text;
              }
              flag = true;
            }
          }
        }
      }
      // Reached when the parameters don't match or the manager, model or TDelfView is missing.
      if (!flag)
      {
        ParamAndResult.ResultAsNothing();
      }
    }
  }

  /// <summary>
  /// Queues a change of the current field for the calling form instance on the TDelfInterface stack
  /// rather than moving focus here; the result tells whether an entry was pushed.
  /// </summary>
  internal class TChangeCurrFldExternalFunction : TDelfExternalFunction
  {
    internal const string txtChangeCurrFld = "ChangeCurrFld";

    public TChangeCurrFldExternalFunction() : base(txtChangeCurrFld)
    {
    }

    public override void DispatchFunction(TDelfExternalParamAndResult ParamAndResult)
    {
      bool flag = false;
      string text = ParamAndResult.BinPathObj.ToStringPath();
      string formIdFromPath = DelfFormsUnit.TDelfForms.GetFormIdFromPath(text);
      // This page index is used when no view or bridge is found; failed lookups don't stop the
      // push, they only leave this value at 1.
      int exportTabTo = 1;
      TDelfModelManager delfModelManager = TDelfModelManager.FindModelManager(ParamAndResult.BinPathObj.Root);
      if (delfModelManager != null)
      {
        TDelfModel delfModel = delfModelManager.FindModel(formIdFromPath, ParamAndResult.BinPathObj.Instance);
        if (delfModel != null)
        {
          object view = delfModel.GetView();
          if (view != null && view is DelfViewUnit.TDelfView && (view as DelfViewUnit.TDelfView).Bridge != null)
          {
            exportTabTo = (view as DelfViewUnit.TDelfView).Bridge.GetPageIndex();
          }
        }
      }
      TDelfExternalParamAndResult delfExternalParamAndResult = ParamAndResult;
      int[] qualifiers = new int[1];
      qualifiers[0] = 3;
      // The one-parameter form passes 0 as the last constructor value, and the two-parameter form
      // passes its second parameter there.
      if (delfExternalParamAndResult.ValidParameters(qualifiers))
      {
        DelfStackUnit.TDelfChangeCurrFieldObject value = new DelfStackUnit.TDelfChangeCurrFieldObject(ParamAndResult.BinPathObj.Package,
          ParamAndResult.BinPathObj.Root, formIdFromPath, ParamAndResult.BinPathObj.Instance, exportTabTo,
          ParamAndResult.get_Parameters(0).AsInteger, 0);
        DelfInterfaceUnit.TDelfInterface.GetInstance().Stack.Push(value);
        flag = true;
      }
      else
      {
        TDelfExternalParamAndResult delfExternalParamAndResult2 = ParamAndResult;
        int[] qualifiers2 = new int[2];
        qualifiers2[0] = 3;
        qualifiers2[1] = 3;
        if (delfExternalParamAndResult2.ValidParameters(qualifiers2))
        {
          DelfStackUnit.TDelfChangeCurrFieldObject value2 = new DelfStackUnit.TDelfChangeCurrFieldObject(ParamAndResult.BinPathObj.Package,
            ParamAndResult.BinPathObj.Root, formIdFromPath, ParamAndResult.BinPathObj.Instance, exportTabTo,
            ParamAndResult.get_Parameters(0).AsInteger, ParamAndResult.get_Parameters(1).AsInteger);
          DelfInterfaceUnit.TDelfInterface.GetInstance().Stack.Push(value2);
          flag = true;
        }
      }
      // False only when neither parameter form matched, so nothing was pushed.
      ParamAndResult.ResultAsBoolean = flag;
    }
  }
}
