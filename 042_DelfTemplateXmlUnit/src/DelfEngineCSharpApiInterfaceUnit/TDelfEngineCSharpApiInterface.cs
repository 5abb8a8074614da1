/*
 * Bridges a Delphi host and the Delf engine in both directions by converting between the host's
 * message objects (TBinMsgArgObj, TBinParamObj, TStrToBinMsgArgObj) and the engine's BArg and
 * BParam. Host calls enter through ExecuteDcCommand, which wraps HandleDelfCommand and turns any
 * exception into a logged result of 2. HandleDelfCommand dispatches on the command number to path
 * conversion, logging control or an engine notification. Engine calls arrive through the static
 * BinaryCallback, which the constructor points at NotifyApp; NotifyApp converts the argument to a
 * host object, hands it to TDelfInterface and converts the edited object back. State flags and
 * package creation are forwarded by package id to engine helpers.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;
using ILogDataFacadeDelphiUnit;
using DelfEngineInterfaceUnit;
using DelfInterfaceUnit;
using DelfTypesUnit;
using CyveviaSystemUtils;
using Cyvevia.Engines.Delf.Base;
using Cyvevia.Engines.Delf.Api;

namespace DelfEngineCSharpApiInterfaceUnit
{
    [TUnitName("DelfEngineCSharpApiInterfaceUnit")]
    public class TDelfEngineCSharpApiInterface : IDelfEngineInterface, IDisposable
    {
        /// <summary>
        /// Set by every constructor call, so it refers to the most recently created instance.
        /// GetInstance returns it, and Dispose leaves it in place.
        /// </summary>
        internal static TDelfEngineCSharpApiInterface Instance;
        public static bool StateEventHooked = false;
        /// <summary>
        /// Guards Dispose so that DetachStaticCallbacks runs at most once per instance.
        /// </summary>
        protected internal bool Disposed_ = false;

        //Handles command coming from Delphi.
        internal int HandleDelfCommand(int Command, object MsgObj)
        {
            // Returns a status code per branch: 0 on success, 1 when a path could not be converted
            // or the engine rejected a notification, 2 when the engine gave no answer, and 3 for a
            // command number that no branch handles. Results also reach the caller by being
            // written into the message object passed in.
            int Result;
            TBinMsgArgObj FBinMsgArgObj = null;
            TStrToBinMsgArgObj FStrToBinMsgArgObj = null;
            Cyvevia.Engines.Delf.Base.BParam EphPassedParam_IN_csharp = null;
            BArg OUTPUT_Barg = null;
            BArg INPUT_Barg = null;

            // Command 502 is answered before MsgObj is looked at, so it succeeds even with a null
            // or unrelated object.
            if (Command == 502)
                return 0;

            //Cast object to appropiate type
            if (MsgObj != null)
                if (MsgObj is TBinMsgArgObj)
                    FBinMsgArgObj = (TBinMsgArgObj)MsgObj;
                else
                    FStrToBinMsgArgObj = (TStrToBinMsgArgObj)MsgObj;

            // Any MsgObj that is not a TBinMsgArgObj has been cast to TStrToBinMsgArgObj above,
            // which throws for other types; each branch below reads only the local it expects.
            // Command 501 resolves the string path of the request into a numeric address stored in
            // BinParam.Meta.BinPath.
            if (Command == 501)
            {
                // A null result means the engine could not resolve the string path.
                var B = Cyvevia.Engines.Delf.Api.EngineApi.StrToBin(FStrToBinMsgArgObj.Package, FStrToBinMsgArgObj.StrPath);

                if (B != null)
                {
                    //This is where the output from delf engine exes back to Delphi the result
                    EphPassedParam_IN_csharp = B;
                    // Root, form, attribute, instance and row are taken from the resolved
                    // parameter's Meta and placed in the request's BinPath.
                    TBinPathObj BinPathObj = FStrToBinMsgArgObj.BinParam.Meta.BinPath;
                    BinPathObj.Root = EphPassedParam_IN_csharp.Meta.Root;
                    BinPathObj.Form = EphPassedParam_IN_csharp.Meta.Form;
                    BinPathObj.Attribute = EphPassedParam_IN_csharp.Meta.Attr;
                    BinPathObj.Instance = EphPassedParam_IN_csharp.Meta.Inst;
                    BinPathObj.Row = EphPassedParam_IN_csharp.Meta.Row;
                    Result = 0;

                    // The package name comes from the request itself, while the MetaTag comes from
                    // the resolved parameter through BParam.getTag.
                    BinPathObj.Package = FStrToBinMsgArgObj.Package;
                    FStrToBinMsgArgObj.BinParam.Meta.MetaTag = (TMetaTag)Cyvevia.Engines.Delf.Base.BParam.getTag(EphPassedParam_IN_csharp);
                }
                else
                {
                    // Marks the request as failed on the object as well as through the return
                    // value.
                    FStrToBinMsgArgObj.Command = -1;
                    Result = 1;
                }

            }
            else if (Command == 500)
            { //This is where it receives the input data from Delphi and passes it to the engine
                // Command 500 is the reverse of 501: the package and the numeric address in
                // BinParam.Meta.BinPath are turned into a string path, which is stored back in
                // StrPath.
                TBinPathObj BinPathObj = FStrToBinMsgArgObj.BinParam.Meta.BinPath;

                FStrToBinMsgArgObj.StrPath = Cyvevia.Engines.Delf.Api.EngineApi.BinToStr(FStrToBinMsgArgObj.Package, BinPathObj.Root, BinPathObj.Form, BinPathObj.Attribute, BinPathObj.Instance, BinPathObj.Row);

                // A null or empty string path counts as failure and gives 1.
                if (string.IsNullOrEmpty(FStrToBinMsgArgObj.StrPath))
                    Result = 1;
                else
                    Result = 0;
            }
            else if (Command == 327)
            {
                // Command 327 must be tested before the 300..399 range below, which also contains
                // it. It toggles engine logging for the package in BinPath: the first BinDataList
                // entry is compared with ON ignoring case, and any other text turns logging off.
                // An empty FileName is passed, so EnableLog generates the log name.
                if (SysUtils.AnsiSameText(FBinMsgArgObj.BinDataList[0].AsString, "ON"))
                    EnableLog(FBinMsgArgObj.BinPath.Package, true, "");
                else
                    EnableLog(FBinMsgArgObj.BinPath.Package, false, "");
                Result = 0;
            }
            else if (Command > 300 && Command < 399)  //Will go in here when Delphi notifies the engine that something has changed
            {
                // The remaining commands from 301 to 398 (both bounds exclusive) are
                // notifications: the message is converted to a BArg, passed to EngineApi.NotifyDc,
                // and the answer is written back into the same message object. Result starts at 1
                // so that an answer whose command is -1 is reported as rejected.
                Result = 1;
                //Convert FBinMsgArgObj to BArg
                OUTPUT_Barg = Delphi_BinMsgArgObj_To_CSharp_BArg(FBinMsgArgObj);

                //This is where the engine parses the input data from Delphi.

                INPUT_Barg = Cyvevia.Engines.Delf.Api.EngineApi.NotifyDc(OUTPUT_Barg);

                //This is where it handles the response from the engine
                if (INPUT_Barg != null)
                {
                    // A command of -1 in the engine's answer leaves FBinMsgArgObj exactly as the
                    // host sent it.
                    if (INPUT_Barg.command != -1)
                    {
                        // The outgoing message's address is restored onto the answer before it is
                        // copied back, so the host object keeps the address it was sent with,
                        // whatever the engine put there.
                        INPUT_Barg.root = OUTPUT_Barg.root;
                        INPUT_Barg.inst = OUTPUT_Barg.inst;
                        INPUT_Barg.form = OUTPUT_Barg.form;
                        INPUT_Barg.row = OUTPUT_Barg.row;
                        INPUT_Barg.attr = OUTPUT_Barg.attr;
                        Result = 0;
                        // Overwrites command, address, package, caller id and the whole
                        // BinDataList of the host object with the engine's answer.
                        CSharp_BArg_To_Delphi_BinMsgArgObj(INPUT_Barg, FBinMsgArgObj);
                    }

                }
                else
                {
                    // Code 2 separates "no answer at all" from a rejected answer.
                    Result = 2;
                }


                // After a write-back the object carries the engine's command, which is not -1, so
                // this check matters only when the object was left untouched. In that case a -1
                // from the host turns code 2 into 1.
                if (FBinMsgArgObj.Command == -1)
                {

                    Result = 1;
                }

            }
            else
            {
                // Command numbers outside every handled case return 3 without reading MsgObj.
                Result = 3;
            }

            return Result;
        }



        //Creates path to where the logfile to will be written to the hdd.
        internal static string GetLogFilename(string Package)
        {
            // Builds a path of the form application-data folder, fixed Logs subfolder, then
            // date_Package.delf. The folder is not created here.
            string Result = null;
            TDateTime Stamp = SysUtils.Now();
            Result = SysUtils.IncludeTrailingPathDelimiter(TFileUtils.GetSpecialFolder(26)) + "ZENTEVIA\\Studio\\Logs\\"; //CSIDL_APPDATA
            // DateToStr follows the current locale's date format. Slashes and backslashes in it
            // become dashes because both are path separators on Windows, so a package P yields a
            // name like date-with-dashes_P.delf.
            return Result + SysUtils.DateToStr(Stamp).Replace('/', '-').Replace('\\', '-') + "_" + Package + ".delf";
        }

            //Constructor
        public TDelfEngineCSharpApiInterface()
        {
            // Each new instance replaces the static Instance and rebinds the engine callback to
            // its own NotifyApp, so the last one constructed receives engine notifications.
            Instance = this;
            AttachStaticCallbacks();
        }

        /// <summary>
        /// Only the first call detaches; later calls do nothing. Instance keeps pointing at this
        /// object afterwards.
        /// </summary>
        public virtual void Dispose()
        {
            if (Disposed_ == false) //Make sure Destroy is not called Twice
            {
                DetachStaticCallbacks();
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Returns the most recently constructed instance, or null if none has been constructed
        /// yet.
        /// </summary>
        public static TDelfEngineCSharpApiInterface GetInstance()
        {
            return Instance;
        }

        /// <summary>
        /// Turning logging off passes a null log name to EngineApi.SetDebug. Turning it on uses
        /// FileName when it is non-empty, otherwise a name from GetLogFilename.
        /// </summary>
        public void EnableLog(string Package, bool Value, [DefaultParameterValue("")] string FileName)
        {
            string Log = null;
            if (Value)
            {
                if (!string.IsNullOrEmpty(FileName))
                    Log = FileName;
                else
                    Log = GetLogFilename(Package);
            }

            Cyvevia.Engines.Delf.Api.EngineApi.SetDebug(Package, Value, Log);
        }

        /// <summary>
        /// Any exception from HandleDelfCommand is logged with the message object's text and
        /// becomes result 2. That is the same code HandleDelfCommand returns when the engine gives
        /// no answer, so the number alone does not tell the two cases apart.
        /// </summary>
        public int ExecuteDcCommand(int Command, TBinMsgArgObj MsgObj)
        {
            int Result = 0;
            try
            {
                Result = HandleDelfCommand(Command, MsgObj);
            }
            catch (Exception e)
            {

                TLogDataFacadeDelphiHelper.SaveLogMessage(TLogLevelEnumDelphi.Error, "TDelfNetDirect " + MsgObj.ToString(), e);
                Result = 2;
            }
            return Result;
        }

        /// <summary>
        /// Same wrapping for TStrToBinMsgArgObj requests, which only the 500 and 501 branches read.
        /// The log entry carries only the class name.
        /// </summary>
        public int ExecuteDcCommand(int Command, TStrToBinMsgArgObj MsgObj)
        {
            int Result = 0;
            try
            {
                Result = HandleDelfCommand(Command, MsgObj);
            }
            catch (Exception e)
            {

                TLogDataFacadeDelphiHelper.SaveLogMessage(TLogLevelEnumDelphi.Error, "TDelfEngineCSharpApiInterface", e);
                Result = 2;
            }

            return Result;
        }

        //Passes an engine notification on to the Delphi application and returns the updated argument.
        public BArg NotifyApp(BArg Arg)
        {
            // Engine-to-host path, invoked through BinaryCallback. The argument is copied into a
            // temporary host object, and TDelfInterface is notified with the command mapped to its
            // enum. The object, as the host left it, is then converted into a new BArg before the
            // finally block frees it.
            TBinMsgArgObj BinMsgArgObj = new TBinMsgArgObj();
            CSharp_BArg_To_Delphi_BinMsgArgObj(Arg, BinMsgArgObj);
            try
            {
                TDelfInterface.GetInstance().NotifyApp(TDelfInterface.MapDelfCommandToEnum(Arg.command), BinMsgArgObj);
                return Delphi_BinMsgArgObj_To_CSharp_BArg(BinMsgArgObj);
            }
            finally
            {
                BinMsgArgObj.Free();
            }
        }


        //Passes an engine conversion notification on to the Delphi application and returns the updated argument.
        public BArg NotifyAppCnv(BArg Arg)
        {
            // Same round trip as NotifyApp but through the conversion notification. When the host
            // returns true, 10000 is added to the root, so root 12 comes back to the engine as
            // 10012; false leaves the root unchanged.
            TBinMsgArgObj BinMsgArgObj = new TBinMsgArgObj();
            CSharp_BArg_To_Delphi_BinMsgArgObj(Arg, BinMsgArgObj);
            try
            {
                if (TDelfInterface.GetInstance().NotifyAppCnv(TDelfInterface.MapDelfConversionCommandToEnum(Arg.command), BinMsgArgObj))
                    BinMsgArgObj.BinPath.Root = BinMsgArgObj.BinPath.Root + 10000;
                return Delphi_BinMsgArgObj_To_CSharp_BArg(BinMsgArgObj);
            }
            finally
            {
                BinMsgArgObj.Free();
            }
        }


        //Creates an engine instance for the package if it does not exist yet and the model file exists.
        public bool AddPackage([In] string Name, [In] string ModelFilePath, [DefaultParameterValue(false)] bool Debug)
        {
            // Returns false without doing anything when the package name is already registered or
            // the model file is missing. With Debug set, logging is switched on with a generated
            // file name right after creation.
            if (!EngineApi.PackageExists(Name) && SysUtils.FileExists(ModelFilePath))
            {
                EngineApi.CreateInstance(Name, ModelFilePath);
                if (Debug)
                    EnableLog(Name, Debug, "");
                return true;
            }
            else
            {
                return false;
            }
        }

        //This re-wires the callback pointers
        public void AttachStaticCallbacks()
        {
            // BinaryCallback is a single static slot, so assigning it replaces whatever callback
            // was there. The delegate is bound to this instance.
            Cyvevia.Engines.Delf.Api.EngineApi.BinaryCallback = new Cyvevia.Engines.Delf.Base.Callback.BCallback(NotifyApp);
        }

        //This removes the callback that the engine calls
        public void DetachStaticCallbacks()
        {
            // After this the engine has no callback into the host until some instance calls
            // AttachStaticCallbacks again.
            Cyvevia.Engines.Delf.Api.EngineApi.BinaryCallback = null;
        }


        //Mirrors the new Delphi interface states into the engine's state flags for the package.
        public void StateChanged([In] string PackageId, TDelfInterfaceStateSet OldDelfStates,
            TDelfInterfaceStateSet NewDelfStates)
        {
            // Each of the ten flags is set in the engine when its bit is present in NewDelfStates
            // and reset when absent. Afterwards the engine's flags for PackageId match the new set
            // for these ten, and other bits have no effect.
            if ((NewDelfStates & TDelfInterfaceStateSet.disDelfMuteState) != 0)
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.SetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disDelfMuteState);
            }
            else
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.ResetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disDelfMuteState);
            }

            if ((NewDelfStates & TDelfInterfaceStateSet.disDelfEvalOn) != 0)
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.SetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disDelfEvalOn);
            }
            else
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.ResetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disDelfEvalOn);
            }

            if ((NewDelfStates & TDelfInterfaceStateSet.disReadDataState) != 0)
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.SetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disReadDataState);
            }
            else
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.ResetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disReadDataState);
            }

            if ((NewDelfStates & TDelfInterfaceStateSet.disReadOneFormState) != 0)
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.SetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disReadOneFormState);
            }
            else
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.ResetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disReadOneFormState);
            }

            if ((NewDelfStates & TDelfInterfaceStateSet.disReadOneFieldState) != 0)
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.SetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disReadOneFieldState);
            }
            else
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.ResetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disReadOneFieldState);
            }

            if ((NewDelfStates & TDelfInterfaceStateSet.disDelfUndoState) != 0)
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.SetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disDelfUndoState);
            }
            else
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.ResetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disDelfUndoState);
            }

            if ((NewDelfStates & TDelfInterfaceStateSet.disEvaluation) != 0)
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.SetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disEvaluation);
            }
            else
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.ResetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disEvaluation);
            }

            if ((NewDelfStates & TDelfInterfaceStateSet.disConverting) != 0)
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.SetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disConverting);
            }
            else
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.ResetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disConverting);
            }

            if ((NewDelfStates & TDelfInterfaceStateSet.disUseFormExcluded) != 0)
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.SetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disUseFormExcluded);
            }
            else
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.ResetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disUseFormExcluded);
            }

            if ((NewDelfStates & TDelfInterfaceStateSet.disUseRequiredForms) != 0)
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.SetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disUseRequiredForms);
            }
            else
            {
                Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.ResetFlag(PackageId,
                    Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disUseRequiredForms);
            }
        }

        public TDelfInterfaceStateSet GetDelfStates([In] string PackageId)
        {
            // Starts from an empty set and ORs in each of the ten flags the engine reports for
            // PackageId, the reverse of StateChanged. For example, if only the mute and undo flags
            // are set, the result is disDelfMuteState | disDelfUndoState.
            TDelfInterfaceStateSet Result = 0;

            if (Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.HasFlag(PackageId,
                Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disDelfMuteState))
                Result = Result | TDelfInterfaceStateSet.disDelfMuteState;

            if (Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.HasFlag(PackageId,
                Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disDelfEvalOn))
                Result = Result | TDelfInterfaceStateSet.disDelfEvalOn;

            if (Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.HasFlag(PackageId,
                Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disReadDataState))
                Result = Result | TDelfInterfaceStateSet.disReadDataState;

            if (Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.HasFlag(PackageId,
                Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disReadOneFormState))
                Result = Result | TDelfInterfaceStateSet.disReadOneFormState;

            if (Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.HasFlag(PackageId,
                Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disReadOneFieldState))
                Result = Result | TDelfInterfaceStateSet.disReadOneFieldState;

            if (Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.HasFlag(PackageId,
                Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disDelfUndoState))
                Result = Result | TDelfInterfaceStateSet.disDelfUndoState;

            if (Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.HasFlag(PackageId,
                Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disEvaluation))
                Result = Result | TDelfInterfaceStateSet.disEvaluation;

            if (Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.HasFlag(PackageId,
                Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disConverting))
                Result = Result | TDelfInterfaceStateSet.disConverting;

            if (Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.HasFlag(PackageId,
                Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disUseFormExcluded))
                Result = Result | TDelfInterfaceStateSet.disUseFormExcluded;

            if (Cyvevia.Engines.Delf.Api.Helpers.DelfStateHelper.HasFlag(PackageId,
                Cyvevia.Engines.Delf.Api.Enums.DelfInterfaceStateSet.disUseRequiredForms))
                Result = Result | TDelfInterfaceStateSet.disUseRequiredForms;

            return Result;
        }


        //Converts a Delphi object into a C# object
        public static BArg Delphi_BinMsgArgObj_To_CSharp_BArg(TBinMsgArgObj BinMsgArgObj)
        {
            // A null message gives null. Otherwise the package and command go to the BArg
            // constructor, the address and caller id are copied, and each BinDataList entry is
            // converted and appended in order, so parameter order is preserved.
            BArg Result = default(BArg);
            Cyvevia.Engines.Delf.Base.BParam BinParamObj = null;
            if (BinMsgArgObj != null)
            {
                Result = new BArg(BinMsgArgObj.BinPath.Package, BinMsgArgObj.Command)
                    {
                        root = BinMsgArgObj.BinPath.Root,
                        form = BinMsgArgObj.BinPath.Form,
                        attr = BinMsgArgObj.BinPath.Attribute,
                        inst = BinMsgArgObj.BinPath.Instance,
                        row = BinMsgArgObj.BinPath.Row,
                        CallerId = BinMsgArgObj.CallerId,
                        Package = BinMsgArgObj.BinPath.Package
                    };
                // ForEndVar is Count - 1, so an empty list gives -1 and the loop body never runs.
                int ForEndVar = BinMsgArgObj.BinDataList.Count - 1;
                for (int i = 0; i <= ForEndVar; i++)
                {
                    BinParamObj = Delphi_BinParamObj_To_CSharp_BParam(BinMsgArgObj.BinDataList[i]);
                    Result.appendParam(BinParamObj);
                }
            }
            else
            {
                Result = null;
            }
            return Result;
        }


        //Converts a Delphi object into a C# object
        public static Cyvevia.Engines.Delf.Base.BParam Delphi_BinParamObj_To_CSharp_BParam(TBinParamObj BinParamObj)
        {
            Cyvevia.Engines.Delf.Base.BParam Result = null;
            Cyvevia.Engines.Delf.Base.FilePath EngineFilePath = null;

            // The engine Meta uses the parameter's own BinPath address, which is separate from the
            // message's address, plus the MetaTag cast to sbyte.
            Cyvevia.Engines.Delf.Base.Meta EngineMeta = new Cyvevia.Engines.Delf.Base.Meta(BinParamObj.Meta.BinPath.Root, BinParamObj.Meta.BinPath.Form,
                BinParamObj.Meta.BinPath.Attribute, BinParamObj.Meta.BinPath.Instance, BinParamObj.Meta.BinPath.Row, (sbyte)BinParamObj.Meta.MetaTag);

            Cyvevia.Engines.Delf.Base.Type EngineType = null;
            Cyvevia.Engines.Delf.Base.Value EngineValue = null;
            bool Locked = false;
            // Each host value type selects an engine value and type. Any other ValueType throws
            // NotImplementedException, which becomes result 2 when reached through
            // ExecuteDcCommand.
            switch (BinParamObj.ValueType)
            {
                case TBinParamObj.vtInteger:
                    TDelfValueRec int_ = BinParamObj.Value;
                    EngineValue = new Cyvevia.Engines.Delf.Base.ValueInt(int_.VInteger);
                    EngineType = Cyvevia.Engines.Delf.Base.Type.typeInt;
                    break;
                case TBinParamObj.vtBoolean:
                    TDelfValueRec bool_ = BinParamObj.Value;
                    // Booleans become integer values 1 or 0 typed as typeBool; any WordBool other
                    // than False counts as true.
                    if (bool_.VBoolean != WordBool.False)
                        EngineValue = new Cyvevia.Engines.Delf.Base.ValueInt(1);
                    else
                        EngineValue = new ValueInt(0);
                    EngineType = Cyvevia.Engines.Delf.Base.Type.typeBool;
                    break;
                case TBinParamObj.vtDouble:
                    TDelfValueRec dbl = BinParamObj.Value;
                    EngineValue = new Cyvevia.Engines.Delf.Base.ValueDouble(dbl.VDouble);
                    EngineType = Cyvevia.Engines.Delf.Base.Type.typeDouble;
                    break;
                case TBinParamObj.vtDate:
                    Cyvevia.Engines.Delf.Base.Type EngineType2 = Cyvevia.Engines.Delf.Base.Type.typeDate;
                    TDelfValueRec dt = BinParamObj.Value;

                    // Dates travel as text: VDate is formatted with ToString and parsed back by
                    // typeDate.parseValue, so the result depends on that text being in a form
                    // parseValue accepts.
                    EngineValue = EngineType2.parseValue(dt.VDate.ToString());
                    EngineType = Cyvevia.Engines.Delf.Base.Type.typeDate;
                    break;
                case TBinParamObj.vtString:
                    EngineType = Cyvevia.Engines.Delf.Base.Type.typeString;
                    TDelfValueRec inner_delf_value = BinParamObj.Value;
                    // Null and empty strings both become an empty ValueString.
                    if (string.IsNullOrEmpty(inner_delf_value.VStrOrEncoded))
                        EngineValue = new Cyvevia.Engines.Delf.Base.ValueString("");
                    else
                    {
                        TDelfValueRec string_value = BinParamObj.Value;
                        EngineValue = new ValueString(string_value.VStrOrEncoded);
                    }
                    break;
                case TBinParamObj.vtEncoded: //any, holding a string
                    TDelfValueRec any_value = BinParamObj.Value;
                    if (string.IsNullOrEmpty(any_value.VStrOrEncoded))
                        EngineValue = new ValueString("");
                    else
                    {
                        TDelfValueRec any_string_value = BinParamObj.Value;
                        EngineValue = new ValueString(any_string_value.VStrOrEncoded);
                    }
                    // Encoded values keep their text as a ValueString but are typed typeAny,
                    // unlike vtString.
                    EngineType = Cyvevia.Engines.Delf.Base.Type.typeAny;
                    break;
                case TBinParamObj.vtEncodedNothing: //any, holding nothing
                    // Nothing and undefined carry no payload; they are told apart only by the
                    // value class.
                    EngineValue = new ValueNothing();
                    EngineType = Cyvevia.Engines.Delf.Base.Type.typeAny;
                    break;
                case TBinParamObj.vtEncodedUndefined: //any, undefined
                    EngineValue = new ValueUndefined();
                    EngineType = Cyvevia.Engines.Delf.Base.Type.typeAny;
                    break;
                default:
                    throw new System.NotImplementedException("TDelfNetDirect.Delphi_BinParamObj_To_CSharp_BParam ValueType " + SysUtils.IntToStr(BinParamObj.ValueType) + " not handled.");
            }

            // Locked is read from the value record after the switch, for every value type.
            TDelfValueRec LockedValue = BinParamObj.Value;
            Locked = LockedValue.Locked != 0;
            Result = new Cyvevia.Engines.Delf.Base.BParam(BinParamObj.Meta.BinPath.Package, EngineMeta, EngineType, EngineValue, Locked);

            // The storage path is optional. Field names differ between the two sides: FormName
            // maps to form, PageIndex to page, EndlessRow to row and FieldNum to field.
            if (BinParamObj.StoragePath != null)
            {
                EngineFilePath = new Cyvevia.Engines.Delf.Base.FilePath();
                EngineFilePath.root = BinParamObj.StoragePath.Root;
                EngineFilePath.form = BinParamObj.StoragePath.FormName;
                EngineFilePath.inst = BinParamObj.StoragePath.Instance;
                EngineFilePath.page = BinParamObj.StoragePath.PageIndex;
                EngineFilePath.group = BinParamObj.StoragePath.Group;
                EngineFilePath.endless = BinParamObj.StoragePath.Endless;
                EngineFilePath.row = BinParamObj.StoragePath.EndlessRow;
                EngineFilePath.field = BinParamObj.StoragePath.FieldNum;
                EngineFilePath.attr = BinParamObj.StoragePath.Attr;
                Result.setPath(EngineFilePath);
            }

            return Result;
        }

        //Converts a C# object into a Delphi object
        public static void CSharp_BArg_To_Delphi_BinMsgArgObj(BArg EngineArg, TBinMsgArgObj BinMsgArgObj)
        {
            // Writes into an existing host object rather than creating one, so the caller owns its
            // lifetime: NotifyApp frees its temporary, while HandleDelfCommand reuses the host's
            // own object.
            BinMsgArgObj.Command = EngineArg.command;
            BinMsgArgObj.BinPath.Root = EngineArg.root;
            BinMsgArgObj.BinPath.Form = EngineArg.form;
            BinMsgArgObj.BinPath.Attribute = EngineArg.attr;
            BinMsgArgObj.BinPath.Instance = EngineArg.inst;
            BinMsgArgObj.BinPath.Row = EngineArg.row;
            BinMsgArgObj.BinPath.Package = EngineArg.Package;
            // Clearing first means the host object ends with exactly the engine's parameters
            // instead of appending to what it held.
            BinMsgArgObj.BinDataList.Clear();
            BinMsgArgObj.CallerId = EngineArg.CallerId;
            // getCount - 1 bounds the loop, so zero parameters leave BinDataList empty.
            int ForEndVar = BArg.getCount(EngineArg) - 1;
            for (int i = 0; i <= ForEndVar; i++)
            {
                TBinParamObj BinParamObj = BinMsgArgObj.BinDataList.AddNew();
                CSharp_BParam_To_Delphi_BinParamObj(EngineArg.Package, EngineArg.params_Renamed[i], BinParamObj);
                // The package is set after conversion because CSharp_BParam_To_Delphi_BinParamObj
                // installs a new TMetaObj whose BinPath receives only the five address parts.
                BinParamObj.Meta.BinPath.Package = EngineArg.Package;
            }
        }

        //Converts a C# object into a Delphi object
        public static void CSharp_BParam_To_Delphi_BinParamObj(string Package, Cyvevia.Engines.Delf.Base.BParam EngineParam, TBinParamObj BinParamObj)
        {
            TMetaObj BinMetaObj = null;

            // The engine's type number is cast directly to TBinTypeTag, and the type name is kept
            // as text alongside it.
            TBinTypeObj BinTypeObj = new TBinTypeObj
            { BinTypeTag = (TBinTypeTag)Cyvevia.Engines.Delf.Base.BParam.getTypeNo(EngineParam), TypeAsStr = Cyvevia.Engines.Delf.Base.BParam.getTypeString(EngineParam) };
            BinMetaObj = new TMetaObj();
            BinMetaObj.BinType = BinTypeObj;

            CSharp_BParamBinpath_To_Delphi_BinParamBinpath(EngineParam, BinMetaObj.BinPath);

            BinMetaObj.MetaTag = (TMetaTag)Cyvevia.Engines.Delf.Base.BParam.getTag(EngineParam);
            BinParamObj.Meta = BinMetaObj;
            // getLocked returns a number; any non-zero value means locked.
            BinParamObj.ValueLocked = Cyvevia.Engines.Delf.Base.BParam.getLocked(EngineParam) != 0;
            // hasFilePath is numeric too. When it is zero, StoragePath is set to null so a storage
            // path from earlier use of the object does not survive.
            if (Cyvevia.Engines.Delf.Base.BParam.hasFilePath(EngineParam) != 0)
            {
                BinParamObj.InitStoragePath();
                BinParamObj.StoragePath.Root = Cyvevia.Engines.Delf.Base.BParam.getFPRoot(EngineParam);
                BinParamObj.StoragePath.FormName = Cyvevia.Engines.Delf.Base.BParam.getFPForm(EngineParam);
                BinParamObj.StoragePath.Instance = Cyvevia.Engines.Delf.Base.BParam.getFPInst(EngineParam);
                BinParamObj.StoragePath.PageIndex = Cyvevia.Engines.Delf.Base.BParam.getFPPage(EngineParam);
                BinParamObj.StoragePath.Group = Cyvevia.Engines.Delf.Base.BParam.getFPgroup(EngineParam);
                BinParamObj.StoragePath.Endless = Cyvevia.Engines.Delf.Base.BParam.getFPendless(EngineParam);
                BinParamObj.StoragePath.EndlessRow = Cyvevia.Engines.Delf.Base.BParam.getFPRow(EngineParam);
                BinParamObj.StoragePath.FieldNum = Cyvevia.Engines.Delf.Base.BParam.getFPField(EngineParam);
                BinParamObj.StoragePath.Attr = Cyvevia.Engines.Delf.Base.BParam.getFPAttr(EngineParam);
                // The package comes from the caller, because none of the engine's file-path
                // getters supplies one.
                BinParamObj.StoragePath.Package = Package;
            }
            else
            {
                BinParamObj.StoragePath = null;
            }
            // A null engine value leaves the host value as it was. Undefined is tested before
            // nothing, and only a value that is neither reaches the type-number switch.
            Cyvevia.Engines.Delf.Base.Value EMgVal = Cyvevia.Engines.Delf.Base.BParam.getValue(EngineParam);
            if (EMgVal != null)
            {
                if (EMgVal.Undefined)  BinParamObj.SetAsUndefined();
                else
                {
                    if (EMgVal.Nothing)
                    BinParamObj.SetAsNothing();
                else
                switch (Cyvevia.Engines.Delf.Base.BParam.getTypeNo(EngineParam))
                {
                    //integer based types
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        BinParamObj.AsInteger = EMgVal.Int;
                        break;
                    //floating point and date/time based types
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        BinParamObj.AsDouble = EMgVal.Double;
                        break;
                    // Type 9 is copied as a string; type 4 becomes a boolean from the integer,
                    // with non-zero meaning true.
                    case 9:
                        BinParamObj.AsString = EMgVal.String;
                        break;
                    case 4:
                        BinParamObj.AsBoolean = EMgVal.Int != 0;
                        break;
                    //any types
                    case 10:
                    case 11:
                    case 12:
                        // Encoded text equal to Nothing in any letter case is sent as an empty
                        // string; any other text passes through unchanged.
                        string MyValue = Cyvevia.Engines.Delf.Base.BParam.getValueEncoded(EngineParam);
                        if (SysUtils.AnsiSameText(MyValue, "Nothing"))
                            MyValue = "";
                        BinParamObj.AsEncoded = MyValue;
                        break;
                    // Type number -1 leaves the host value unset; any other unlisted number throws
                    // NotImplementedException.
                    case -1:
                        break;
                    default:
                        throw new System.NotImplementedException("CSharp_BParam_To_Delphi_BinParamObj TypeNo " + SysUtils.IntToStr(Cyvevia.Engines.Delf.Base.BParam.getTypeNo(EngineParam)));
                }
                }
            }
        }

        /// <summary>
        /// Copies only root, form, attribute, instance and row. The package is left to the caller,
        /// as CSharp_BArg_To_Delphi_BinMsgArgObj does after each parameter.
        /// </summary>
        public static void CSharp_BParamBinpath_To_Delphi_BinParamBinpath(Cyvevia.Engines.Delf.Base.BParam EngineParam, TBinPathObj BinPathObj)
        {
            BinPathObj.Root = EngineParam.Meta.Root;
            BinPathObj.Form = EngineParam.Meta.Form;
            BinPathObj.Attribute = EngineParam.Meta.Attr;
            BinPathObj.Instance = EngineParam.Meta.Inst;
            BinPathObj.Row = EngineParam.Meta.Row;
        }

    }
}
