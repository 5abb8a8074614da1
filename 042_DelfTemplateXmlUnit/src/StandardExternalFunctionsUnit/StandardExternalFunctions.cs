/*
 * Defines named external functions, each a TDelfExternalFunction subclass whose constructor hands
 * its name constant to the base class and whose DispatchFunction reads arguments from a
 * TDelfExternalParamAndResult and writes a result back to it. Most first check argument types with
 * ValidParameters and fall back to a default or unset result when the check fails. Form deletion
 * and instance renumbering are not performed here: they push stack objects onto the shared
 * TDelfInterface stack, tagged with the package and root from the call's BinPathObj. The rest
 * check for or launch a PDF reader or browser, return the user name, format numbers, parse dates
 * and mark an undo point.
 */
using System;
using DelfExternalFunctionUnit;

using DelfInterfaceUnit;
using DelfStackUnit;
using ExecuteExternalUnit;
using CYVEVIAMessagesUnit;
using CYVEVIADateUnit;
using CyveviaSystemTypes;
using CyveviaExternalFunctions;
using CyveviaAdobeReaderVersion;
using Borland.Vcl.Units;
using Borland.Vcl;

namespace StandardExternalFunctionsUnit
{
	class TDeleteFormExternalFunction : TDelfExternalFunction
	{
		internal const String txtDeleteForm = "DeleteForm";

		public TDeleteFormExternalFunction()
			: base(txtDeleteForm)
		{
		}

		public override void DispatchFunction(TDelfExternalParamAndResult ParamAndResult)
		{
			// Stays 0 when the arguments are invalid or rejected, so the result is 0 on failure
			// and the page number once the deletion is queued.
			int InstanceNumber = 0;
			TDelfExternalParamAndResult tempVar = ParamAndResult;
			if (tempVar.ValidParameters(new int[] {TCyveviaAddIn.edtString, TCyveviaAddIn.edtInteger }))
			{
				// Page names are upper-cased before they are queued.
				string fListPageNames = SysUtils.UpperCase(ParamAndResult[0].AsString);
				int iPageNo = ParamAndResult[1].AsInteger;
				// Accepts a non-empty page list with a positive page number or -1; for example
				// ("A", 0) or ("", 3) raise message 10338 and return 0.
				if (!String.IsNullOrEmpty(fListPageNames) && (iPageNo > 0 || iPageNo == -1))
				{
					// The deletion is only queued as a stack object, not carried out in this call.
					TDelfInterface.GetInstance().Stack.Push(new TDelfDeleteFormStackObject(ParamAndResult.BinPathObj.Package, ParamAndResult.BinPathObj.Root, fListPageNames, iPageNo));
					InstanceNumber = iPageNo;
				}
				else
				{
					TMEPMessages.ErrMsg(TErrMsgKind.ticCautionInStatusBar, 10338, txtDeleteForm, "", "");
				}
			}
			ParamAndResult.ResultAsInteger = InstanceNumber;
		}

	}

	class TIsPdfReaderInstalledExternalFunction : TDelfExternalFunction
	{
		internal const String txtIsPdfReaderInstalled = "IsPdfReaderInstalled";

		public TIsPdfReaderInstalledExternalFunction()
			: base(txtIsPdfReaderInstalled)
		{
		}

		public override void DispatchFunction(TDelfExternalParamAndResult ParamAndResult)
		{
			// No argument check is done, so any arguments return the installed state.
			ParamAndResult.ResultAsBoolean = TAdobeReaderVersion.PdfReaderIsInstalled();
		}
	}

	class TOpenPdfFileExternalFunction : TDelfExternalFunction
	{
		internal const String txtOpenPdfFile = "OpenPdfFile";

		public TOpenPdfFileExternalFunction()
			: base(txtOpenPdfFile)
		{
		}

		public override void DispatchFunction(TDelfExternalParamAndResult ParamAndResult)
		{
			TDelfExternalParamAndResult tempVar = ParamAndResult;
			if (tempVar.ValidParameters(new int [] {TCyveviaAddIn.edtString }))
			{
				string FileName = ParamAndResult[0].AsString;
				// A bare file name is resolved against the program folder, so "help.pdf" becomes
				// ProgramPath plus a delimiter plus "help.pdf"; a name with a directory is passed
				// unchanged.
				if (SysUtils.ExtractFilePath(FileName) == SysUtils.EmptyStr)
					FileName = SysUtils.IncludeTrailingPathDelimiter(TMEPGlobal.ProgramPath) + FileName;
				TAdobeReaderVersion.LaunchPdfReader(TAdobeReaderVersion.PdfReaderApp, FileName);
			}
            // The result is true even when the argument check failed and no reader was launched.
            ParamAndResult.ResultAsBoolean = true;
        }
	}

	class TStartHtmlBrowserExternalFunction : TDelfExternalFunction
	{
		internal const String txtStartHtmlBrowser = "StartHtmlBrowser";

		public TStartHtmlBrowserExternalFunction()
			: base(txtStartHtmlBrowser)
		{
		}

		public override void DispatchFunction(TDelfExternalParamAndResult ParamAndResult)
		{
			TDelfExternalParamAndResult tempVar = ParamAndResult;
			if (tempVar.ValidParameters(new int [] {TCyveviaAddIn.edtString }))
			{
				TExecuteExternal.StartHtmlBrowser(ParamAndResult[0].AsString);
			}
            // The result is true even when no browser was started.
            ParamAndResult.ResultAsBoolean = true;
        }
	}

	class TGetUserIdExternalFunction : TDelfExternalFunction
	{
		internal const String txtExternalGetUserId = "GetUserId";

		public TGetUserIdExternalFunction()
			: base(txtExternalGetUserId)
		{
		}

		public override void DispatchFunction(TDelfExternalParamAndResult ParamAndResult)
		{
			TDelfExternalParamAndResult tempVar = ParamAndResult;
			// A single Boolean argument is required but its value is not used; otherwise no result
			// is set.
			if (tempVar.ValidParameters(new int [] {TCyveviaAddIn.edtBoolean }))
			{
				ParamAndResult.ResultAsString = TMEPGlobal.UserName;
			}
		}
	}

	class TNumToStringExternalFunction : TDelfExternalFunction
	{
		internal const String txtNumToString = "NumToString";

		public TNumToStringExternalFunction()
			: base(txtNumToString)
		{
		}

		public override void DispatchFunction(TDelfExternalParamAndResult ParamAndResult)
		{
			bool UseBracket = false;
			Double DoubleVal = 0;
			int Precision = 0;
			bool UseReverseStandard = false;
			TFormatSettings Old = new TFormatSettings();

			DoubleVal = (double) (0);
			Precision = 0;
			TDelfExternalParamAndResult tempVar = ParamAndResult;
			// Each two-argument form sets value and precision; if neither matches, 0 with
			// precision 0 is formatted.
			if (tempVar.ValidParameters(new int [] {TCyveviaAddIn.edtInteger, TCyveviaAddIn.edtInteger }))
			{
				DoubleVal = (double) ParamAndResult[0].AsInteger;
				Precision = ParamAndResult[1].AsInteger;
			}
			else
			{
				TDelfExternalParamAndResult tempVar2 = ParamAndResult;
				if (tempVar2.ValidParameters(new int [] {TCyveviaAddIn.edtFloat, TCyveviaAddIn.edtInteger }))
				{
					DoubleVal = (double) ParamAndResult[0].AsDouble;
					Precision = ParamAndResult[1].AsInteger;
				}
			}
			UseBracket = false;
			TDelfExternalParamAndResult tempVar3 = ParamAndResult;
			// The three-argument forms are checked independently and override the above; only they
			// change the separators.
			if (tempVar3.ValidParameters(new int [] {TCyveviaAddIn.edtInteger, TCyveviaAddIn.edtInteger, TCyveviaAddIn.edtBoolean }))
			{
				DoubleVal = (double) ParamAndResult[0].AsInteger;
				Precision = ParamAndResult[1].AsInteger;
				UseReverseStandard = ParamAndResult[2].AsBoolean;
				UseBracket = true;
			}
			else
			{
				TDelfExternalParamAndResult tempVar4 = ParamAndResult;
				if (tempVar4.ValidParameters(new int [] {TCyveviaAddIn.edtFloat, TCyveviaAddIn.edtInteger, TCyveviaAddIn.edtBoolean }))
				{
					DoubleVal = (double) ParamAndResult[0].AsDouble;
					Precision = ParamAndResult[1].AsInteger;
					UseReverseStandard = ParamAndResult[2].AsBoolean;
					UseBracket = true;
				}
			}
			if (UseBracket)
			{
				// The global separators are saved because FloatToStrF without explicit settings
				// formats with these process-wide values.
				Old.DecimalSeparator = SysUtils.DecimalSeparator;
				Old.ThousandSeparator = SysUtils.ThousandSeparator;
				// True gives '.' decimal and ',' thousands, so 1234.5 with precision 2 yields
				// "1,234.50"; false yields "1.234,50".
				if (UseReverseStandard)
				{
					SysUtils.DecimalSeparator = '.';
					SysUtils.ThousandSeparator = ',';
				}
				else
				{
					SysUtils.DecimalSeparator = ',';
					SysUtils.ThousandSeparator = '.';
				}
			}
			// ffNumber inserts thousand separators, with 18 significant digits and Precision
			// decimals.
			ParamAndResult.ResultAsString = SysUtils.FloatToStrF(DoubleVal, TFloatFormat.ffNumber, 18, Precision);
			// Restores the saved separators so later formatting elsewhere sees the previous
			// values.
			if (UseBracket)
			{
				SysUtils.DecimalSeparator = Old.DecimalSeparator;
				SysUtils.ThousandSeparator = Old.ThousandSeparator;
			}
		}
	}

	class TChangeInstanceNoExternalFunction : TDelfExternalFunction
	{
		internal const String txtChangeInstanceNo = "ChangeInstanceNo";

		public TChangeInstanceNoExternalFunction()
            : base(txtChangeInstanceNo)
		{
		}

		public override void DispatchFunction(TDelfExternalParamAndResult ParamAndResult)
		{
			TDelfExternalParamAndResult tempVar = ParamAndResult;
			if (tempVar.ValidParameters(new int [] {TCyveviaAddIn.edtString, TCyveviaAddIn.edtInteger, TCyveviaAddIn.edtInteger }))
			{
				// Queues a renumber object with the name and both integers; the result is set to
				// true only when the three arguments are valid.
				TDelfInterface.GetInstance().Stack.Push(new TDelfRenumberInstance(ParamAndResult.BinPathObj.Package, ParamAndResult.BinPathObj.Root, ParamAndResult[0].AsString, ParamAndResult[1].AsInteger, ParamAndResult[2].AsInteger));
				ParamAndResult.ResultAsBoolean = true;
			}
		}
	}
	class TStringToDateExternalFunction : TDelfExternalFunction
	{
		internal const String txtStringToDate = "StringToDate";

		public TStringToDateExternalFunction()
			: base(txtStringToDate)
		{
		}

		public override void DispatchFunction(TDelfExternalParamAndResult ParamAndResult)
		{
			// Exactly one string argument is required; any other call returns nothing.
			if (ParamAndResult.ParameterCount == 1 && ParamAndResult[0].ValueType == TCyveviaAddIn.edtString)
			{
				string s;
				TCyveviaDate Date1;
				s = ParamAndResult[0].AsString;
				Date1 = new TCyveviaDate();
				try
				{
					// The text must both parse and form a valid date; otherwise the result is
					// nothing.
					if (TDateRules.GetInstance().GetDate(Date1, s, "") && Date1.IsValidDate())
					{
						ParamAndResult.ResultAsDate = Date1.DelphiDateFactor;
					}
					else
					{
						ParamAndResult.ResultAsNothing();
					}
				}
				finally
				{
					// Date1 is freed in the finally block, so it is released even if GetDate
					// throws.
					Date1.Free();
				}
			}
			else
			{
				ParamAndResult.ResultAsNothing();
			}
		}
	}

	class TMarkUndoExternalFunction : TDelfExternalFunction
	{
		/// <summary>
		/// Callers use the name "EnableUndo" to reach this function.
		/// </summary>
		internal const String txtMarkUndo = "EnableUndo";

		public TMarkUndoExternalFunction()
			: base(txtMarkUndo)
		{
		}

		public override void DispatchFunction(TDelfExternalParamAndResult ParamAndResult)
		{
			TDelfExternalParamAndResult tempVar = ParamAndResult;
			if (tempVar.ValidParameters(new int [] {TCyveviaAddIn.edtBoolean }))
			{
				// Undo is enabled only if the package's states lack disDelfUndoState, so repeated
				// calls do not enable it again.
				if ((TDelfInterface.GetInstance().GetDelfStates(ParamAndResult.BinPathObj.Package) & TDelfInterfaceStateSet.disDelfUndoState) == 0)
					TDelfInterface.GetInstance().EnableUndo(ParamAndResult.BinPathObj.Package, ParamAndResult.BinPathObj.Root);
				// The current undo time is stored in one field on the shared interface instance,
				// replacing any earlier mark.
				TDelfInterface.GetInstance().DelfMarkedUndoTime = TDelfInterface.GetInstance().GetUndoTime(ParamAndResult.BinPathObj.Package, ParamAndResult.BinPathObj.Root);
			}
			// The result is true whether or not the argument check passed.
			ParamAndResult.ResultAsBoolean = true;
		}
	}
}
