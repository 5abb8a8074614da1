/*
 * Creates, opens and discards audit documents for the application object, and reports opening and
 * creation to the main form's analytics. ReadAll is the main entry point for opening: it clears
 * the current document through OkToDeleteAll and DeleteAll, opens the file in a fresh storage
 * unit, then syncs bureau client data and checks for a changed import file. The new-document and
 * convert methods set a flag in AppStatusSet while they run, and ReadAll and DeleteAll do the
 * same. Each flag is cleared in a finally block, so other code can tell what is in progress, even
 * after an exception. ActiveStorageUnit and the FAuditStorageUnitList it comes from are the state
 * that all these methods share.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

namespace AuditAppUnit
{
 public abstract partial class TAuditApp: DataModelTypes.IMEPModelManagerInitializator, System.IDisposable
 {
  /// <summary>
  /// Uses a direct cast, so the global CustomerInfo must be a TReCustomerInfo or the cast throws
  /// InvalidCastException.
  /// </summary>
  public bool GetUseSimpleCheckOut()
  {
   bool Result;
   Result = (((ReCustomerinfoUnit.TReCustomerInfo) (CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo)).SimpleCheckOut);
   return Result;
  }

  /// <summary>
  /// Returns false without creating anything when the bureau connection is active and the user does
  /// not confirm with OK; otherwise the result of Private_NewAppDocument(false) is returned.
  /// </summary>
  public bool NewAppDocument()
  {
   bool Result;
   string Awpa;
   string Atemplate;
   // When a bureau is connected, the user must confirm creating the task outside it; any answer
   // other than OK aborts.
   if(tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected())
   {
    if(CYVEVIAMessagesUnit.TMEPMessages.AskMsg(0, Borland.Vcl.Units.SysUtils.Format("ClientView er aktiveret. Oprettelse af nye opgaver skal foretages i ClientView for at opgaven bliver tilknyttet den korrekte klientmappe. Ønskes opgaven oprettet udenfor ClientView vælg OK. Opgaven kan senere tilknyttes ClientView.\r\n\r\nVil du oprette opgaven uden tilknytning til ClientView?", new object[]{tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.BureauAppName}), CYVEVIAMessagesUnit.TAskMsgBtn.aSmallOKCancel) != CYVEVIAMessagesUnit.TAskMsgResult.mrOK)
     return false;
   }

   Result = Private_NewAppDocument(false);
   // Metadata is read from ActiveStorageUnit whatever Private_NewAppDocument returned, so both
   // analytics events are sent even when creation reports false.
   Awpa = ActiveStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription);
   Atemplate = ActiveStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName);
   // An empty description is reported as "UndefinedRowmanager", so the event always carries a
   // non-empty label.
   if(Awpa != "")
    AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("NewDocument", Awpa, "", "");
   else
    AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("NewDocument", "UndefinedRowmanager", "", "");
   // A second event carries the template name in the last argument, separate from the description
   // event.
   AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("NewDocument", "", "", Atemplate);
   return Result;
  }

  /// <summary>
  /// Same flow as NewAppDocument, but with no bureau confirmation prompt, true passed to
  /// Private_NewAppDocument, and the event tagged "Started_from_Bureau"; no template-name event is
  /// sent.
  /// </summary>
  public bool NewAppDocument_FromBureau()
  {
   bool Result;
   string Awpa;
   Result = Private_NewAppDocument(true);
   Awpa = ActiveStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription);
   if(Awpa != "")
    AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("NewDocument", Awpa, "Started_from_Bureau", "");
   else
    AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("NewDocument", "UndefinedRowmanager", "Started_from_Bureau", "");
   return Result;
  }

  /// <summary>
  /// Builds a new document for a conversion, and only when no document is open; with an active
  /// storage unit it returns false and changes nothing but the temporary status flag.
  /// </summary>
  public bool NewAppDocumentForCWConvert([Optional, DefaultParameterValue(false)] bool EmptyAI)
  {
   bool Result;
   AuditStorageUnit.TAuditStorageUnit FS;
   Result = false;
   // asNewDocument stays set for the whole body and is removed in the finally block, even if the
   // template guide throws.
   AppStatusSet = AppStatusSet | TAppStatusSet.asNewDocument;
   try
   {
    if(ActiveStorageUnit == null)
    {
     // With a navigation view present, a forced storage unit that has no tree model gets one
     // inserted, and the view goes to its default page.
     if(NavigationViewInterface.TNavigationViewServices.NavigationView != null)
     {
      FS = ForceActiveStorageUnit;
      if(FS != null && FS.GetTreeModel(false) == null)
      {
       FS.InsertTreeModel();
       NavigationViewInterface.TNavigationViewServices.NavigationView.SetDefaultPage();
      }

     }

     // The storage unit is fetched again for the template guide, and the guide runs first with
     // cftOther.
     FS = ForceActiveStorageUnit;
     TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.ExecTemplateGuide(FS, false, TemplateGuideTypeUnit.TCalledFromType.cftOther, "");
     if(FS != null)
     {
      // EmptyAI swaps the row manager template for "AS_TOM.arm" before model count is checked.
      if(EmptyAI)
       FS.UpdateRowManagerTemplate("AS_TOM.arm", false);
      if(ShowStartPage)
       ShowStartPage = false;
      // If the guide left zero models, it runs again with cftNew; Result becomes true whenever a
      // storage unit exists, whether or not models were added.
      if(((TorvaVio.TMEPModelManager) FS.WpModelManager).ModelsCount < 1)
       TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.ExecTemplateGuide(FS, false, TemplateGuideTypeUnit.TCalledFromType.cftNew, "");
      Result = true;
     }

    }

   }
   finally
   {
    AppStatusSet = AppStatusSet & ~(TAppStatusSet.asNewDocument);
   }

   return Result;
  }

  /// <summary>
  /// Follows the same steps as NewAppDocumentForCWConvert, but after forcing the unit it works on
  /// ActiveStorageUnit rather than the local reference.
  /// </summary>
  public bool NewAppDocumentForRevGrConvert([Optional, DefaultParameterValue(false)] bool EmptyAI)
  {
   bool Result;
   Result = false;
   AppStatusSet = AppStatusSet | TAppStatusSet.asNewDocument;
   try
   {
    if(ActiveStorageUnit == null)
    {
     if(NavigationViewInterface.TNavigationViewServices.NavigationView != null)
     {
      AuditStorageUnit.TAuditStorageUnit FS;
      FS = ForceActiveStorageUnit;
      if(FS != null && FS.GetTreeModel(false) == null)
      {
       FS.InsertTreeModel();
       NavigationViewInterface.TNavigationViewServices.NavigationView.SetDefaultPage();
      }

     }

     AuditStorageUnit.TAuditStorageUnit ForcedStorageUnit;
     ForcedStorageUnit = ForceActiveStorageUnit;
     // The guide and every later step use ActiveStorageUnit, so the result depends on that
     // property being set after ForceActiveStorageUnit.
     TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.ExecTemplateGuide(ActiveStorageUnit, false, TemplateGuideTypeUnit.TCalledFromType.cftOther, "");
     if(ActiveStorageUnit != null)
     {
      if(EmptyAI)
       ActiveStorageUnit.UpdateRowManagerTemplate("AS_TOM.arm", false);
      if(ShowStartPage)
       ShowStartPage = false;
      if(((TorvaVio.TMEPModelManager) ActiveStorageUnit.WpModelManager).ModelsCount < 1)
       TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.ExecTemplateGuide(ActiveStorageUnit, false, TemplateGuideTypeUnit.TCalledFromType.cftNew, "");
      Result = true;
     }

    }

   }
   finally
   {
    AppStatusSet = AppStatusSet & ~(TAppStatusSet.asNewDocument);
   }

   return Result;
  }

  /// <summary>
  /// Decides whether the open document may be discarded, asking to save unsaved changes; false
  /// means the caller must keep the document.
  /// </summary>
  public bool OkToDeleteAll()
  {
   // These are the VCL modal result values for Cancel and Yes; a No answer (or any other value)
   // matches neither case and leaves Result true.
   const int ModalResultCancel = 2;
   const int ModalResultYes = 6;
   bool Result;
   AuditStorageUnit.TAuditStorageUnit FS;
   AuditAppUnit.Units.AuditAppUnit.NewMainForm.ProcessField();
   LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{774F7644-989E-4821-88B2-37209311DAC3}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OkToDeleteAll [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.fj.box, ActiveStorageUnit) + "]");
   // A print-out customer version or a file locked by the user returns true at once, without the
   // save prompt and without closing views.
   if((CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo is ReCustomerinfoUnit.TReCustomerInfo && ((ReCustomerinfoUnit.TReCustomerInfo) (CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo)).PrintOutVersion) || (ActiveStorageUnit != null && ActiveStorageUnit.UserHasLockedFile))
    return true;
   Result = true;
   FS = ActiveStorageUnit;
   // With no active storage unit nothing needs saving, so Result stays true and only the views are
   // closed.
   if(FS != null)
   {
    // The external document manager can veto discarding; the method then returns false before any
    // prompt.
    if(!FS.ExternalDocumentManager.CanDeleteAll())
     return false;

    LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{8637DFA9-68D1-4514-8549-233C688B7D98}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OkToDeleteAll 1");
    AuditAppUnit.Units.AuditAppUnit.NewMainForm.ProcessField();
    // Open templates are closed before AnythingChanged is read.
    FOpenDgdTemplates.Close(true);
    if(AnythingChanged)
    {
     LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{2DA73240-C36D-4AB1-A6D6-9133F9C9C5FD}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OkToDeleteAll 2");
     // While a template file is active, the prompt offers saving as a template, and Yes calls
     // WriteAll(false, true, FS, true).
     if(MenuState == TMenuState.msTemplateFileActive)
     {
      int dlgResult;
      dlgResult = AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg("Skabelonen for grundhandlinger og årshandlinger er ikke gemt.\rHar du kun foretaget ændringer i arbejdshandlinger kan\rden gemmes/være gemt separat under menuen Skabeloner.\rHvis du har foretaget ændringer i grundhandlinger og årshandlinger\rbør du gemme som skabelon. Vil du gemme som skabelon?", Borland.Vcl.TMsgDlgType.mtConfirmation, new Borland.Vcl.TMsgDlgButton[]{Borland.Vcl.TMsgDlgButton.mbYes, Borland.Vcl.TMsgDlgButton.mbNo, Borland.Vcl.TMsgDlgButton.mbCancel}, 0);
      LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{32001C8D-8F1B-402C-9388-31F22C0A4BD0}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OkToDeleteAll 3");
      // Example: Cancel returns 2, so Result becomes false; Yes returns 6, so Result is WriteAll's
      // result; No leaves Result true.
      switch(dlgResult)
      {
       case ModalResultCancel:
        Result = false;
        break;
       case ModalResultYes:
        Result = WriteAll(false, true, FS, true);
        break;
      }

     }
     else
     {
      LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{5ADDCA9D-F141-4355-BAD9-19262D6DFDFF}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OkToDeleteAll 4");
      // For a normal file, Cancel returns false right away and skips CloseAllViews; No discards
      // the changes.
      switch(CYVEVIAMessagesUnit.TMEPMessages.AskMsg(794, "Filen er ikke gemt. Vil du gemme?", CYVEVIAMessagesUnit.TAskMsgBtn.abYesNoCancel))
      {
       case CYVEVIAMessagesUnit.TAskMsgResult.amrYes: {
         // Yes saves, passing IsClientTemplate(FS) as the second argument, and Result takes
         // WriteAll's outcome, so a failed save keeps the document.
         Result = WriteAll(true, this.IsClientTemplate(FS), FS, true);
         LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{43B078EC-6C6B-4ACE-986D-435E8EC1E48F}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OkToDeleteAll 5");
         break;
        }
       case CYVEVIAMessagesUnit.TAskMsgResult.amrNo: {
         Result = true;
         break;
        }
       case CYVEVIAMessagesUnit.TAskMsgResult.mrCancel: {
         return false;
        }
      }

     }

    }

   }

   // Reached only when discarding is allowed or after a save attempt; all views close even if
   // WriteAll returned false.
   ViewUtils.TViewUtils.CloseAllViews();
   LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{0E83C2A3-1A2E-4FDF-A559-CA8579D84AEC}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OkToDeleteAll end [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.fj.box, ActiveStorageUnit) + "]");
   return Result;
  }

  /// <summary>
  /// Discards every open storage unit and resets the app fields, with no prompting; callers are
  /// expected to have asked OkToDeleteAll first.
  /// </summary>
  public void DeleteAll(bool AShowStartPage)
  {
   int i;
   string LResult = "Error";
   LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{85984C5B-8A3E-4594-A9F1-0F79FBC07B84}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.DeleteAll [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.fj.box, ActiveStorageUnit) + "]");
   try
   {
    // asDeleteAll marks the teardown while it runs and is cleared in the inner finally block even
    // on failure.
    AppStatusSet = AppStatusSet | TAppStatusSet.asDeleteAll;
    try
    {
     ViewUtils.TViewUtils.CloseAllViews();
     FOpenDgdTemplates.Close(true);
     ErrorRegistrationUnit.TRegisterError.GetInstance().RemoveAllErrors();
     // Deletes from the last index down to 0, so removing an entry never shifts an index still to
     // be visited.
     for(i = FAuditStorageUnitList.Count - 1; i >= 0; i--)
      FAuditStorageUnitList.Delete(i);
     InitAppFields();
     if(AShowStartPage)
      ShowStartPage = true;
    }
    finally
    {
     AppStatusSet = AppStatusSet & ~(TAppStatusSet.asDeleteAll);
    }

    // LResult becomes "Ok" only if the inner block finished without an exception, so the END log
    // line shows "Error" after a failure.
    LResult = "Ok";
   }
   finally
   {
    LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{CA7A7324-0489-415C-A787-743DCEAA057E}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.DeleteAll END [" + LResult + "] [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.fj.box, ActiveStorageUnit) + "]");
   }
  }

  /// <summary>
  /// Removes just the given unit from the list, without closing views, clearing errors or resetting
  /// fields as DeleteAll does.
  /// </summary>
  public void DeleteExclusiveStorage(AuditStorageUnit.TAuditStorageUnit AppStorageUnit)
  {
   FAuditStorageUnitList.Delete(AppStorageUnit);
  }

  /// <summary>
  /// Splits a full path into name and directory, then opens it with no client id and no old-file
  /// conversion.
  /// </summary>
  public AuditStorageUnit.TAuditStorageUnit ReadAll(string FileNamePath)
  {
   AuditStorageUnit.TAuditStorageUnit Result;
   Result = ReadAll(Borland.Vcl.Units.SysUtils.ExtractFileName(FileNamePath), Borland.Vcl.Units.SysUtils.ExtractFilePath(FileNamePath), "", false);
   return Result;
  }

  public AuditStorageUnit.TAuditStorageUnit ReadAll(string FileNamePath, string ClientId)
  {
   AuditStorageUnit.TAuditStorageUnit Result;
   Result = ReadAll(Borland.Vcl.Units.SysUtils.ExtractFileName(FileNamePath), Borland.Vcl.Units.SysUtils.ExtractFilePath(FileNamePath), ClientId, false);
   return Result;
  }

  /// <summary>
  /// Opens a document file into a new active storage unit and returns it, or null when the file is
  /// missing, the user keeps the current document, opening fails or the password is wrong.
  /// </summary>
  public AuditStorageUnit.TAuditStorageUnit ReadAll(string FileName, string FilePath, string ClientId, [Optional, DefaultParameterValue(false)] bool ConvertingFromOldFile)
  {
   AuditStorageUnit.TAuditStorageUnit Result;
   AuditStorageUnit.TAuditStorageUnit FS;
   string OrgFile;
   string ImportFileName;
   string privFileName;
   string privFilePath;
   bool DeleteTempFile;
   string privTestClientId;
   string LDescription;
   string LResult = "Error";
   Result = null;
   LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{529C7EF7-562A-44C7-AE6A-A74BDAAF59AC}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.ReadAll START [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.fj.box, ActiveStorageUnit) + "]");
   LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{68AEFC41-A2B4-49E5-82B1-1F1E45229803}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "FileName: " + FileName);
   LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{CBAC1C12-8FB2-405C-B842-4D791C2CF05E}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "FilePath: " + FilePath);
   try
   {
    // Per-call state is reset first, so a password error flagged by an earlier call cannot affect
    // this one.
    ReadingExclusiveStorage = false;
    Result = null;
    OrgFile = "";
    DeleteTempFile = false;
    FPassWordErrorChecked = false;
    // Only the first double quote is removed: AnsiPos is 1-based, so for "\"a.wka\"" it returns 1,
    // Remove(0, 1) runs, and "a.wka\"" is left.
    if(Borland.Vcl.Units.SysUtils.AnsiPos("\"", FileName) > 0)
     FileName = FileName.Remove(Borland.Vcl.Units.SysUtils.AnsiPos("\"", FileName) - 1, 1);
    if(Borland.Vcl.Units.SysUtils.AnsiPos("\"", FilePath) > 0)
     FilePath = FilePath.Remove(Borland.Vcl.Units.SysUtils.AnsiPos("\"", FilePath) - 1, 1);
    // The existence check runs only for a non-blank name; a blank name is passed straight to Open.
    if(Borland.Vcl.Units.SysUtils.Trim(FileName) != "" && !Borland.Vcl.Units.SysUtils.FileExists(Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(FilePath) + FileName))
    {
     CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgInfo, 9960, Borland.Vcl.Units.SysUtils.Format("Revisionsfilen %0:S som du forsøger at åbne findes ikke længere på den angivne plads", new object[]{Borland.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(FilePath) + FileName}), "", "");
     return Result;
    }

    AppStatusSet = AppStatusSet | TAppStatusSet.asLoadingStorageUnit;
    try
    {
     ClientIdRec csvClientId = new ClientIdRec();
     csvClientId.ClientId = ClientId;
     csvClientId.LocalFileName = FileName;
     // An empty directory falls back to RePaths.GetSavePath(true, false).
     if(FilePath == "")
      privFilePath = RePaths.Units.RePaths.GetSavePath(true, false);
     else
      privFilePath = FilePath;
     // An open document is replaced only if OkToDeleteAll agrees. Otherwise Result stays null, and
     // the analytics below still report the document that is already open.
     if(ActiveStorageUnit == null || OkToDeleteAll())
     {
      if(ActiveStorageUnit != null)
       DeleteAll(false);
      FS = null;
      try
      {
       try
       {
        ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor(Borland.Vcl.TCursor.crHourGlass);
        privFileName = privFilePath + csvClientId.LocalFileName;
        FS = ForceActiveStorageUnit;
        // The locking file is turned on before Open; every failure path below turns it off again
        // before the unit is dropped.
        FS.StorageUnit.FileStorage.UseLockingFile = true;
        FS.StorageUnit.FileStorage.Options.DialogFileFilter = "Revisionsfiler (*.wka)|*.wka|Gamle revisionsfiler (*.rev)|*.rev|Sikkerhedskopier af revisionsfiler (*.~wk; *.~re)|*.~wk;*.~re;~*.*|Alle filer (*.*)|*.*";
        FS.StorageUnit.FileStorage.Options.DefaultFileExtention = "*.wka";
        FPassWordErrorChecked = false;
        try
        {
         LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{B9C2ECBD-2EB8-4B79-A9A2-61490E551637}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "ReadAll, FileNamePath (before open): " + privFileName);
         // Open takes the name by reference, so the "after open" log shows whatever value Open
         // left in privFileName.
         if(!FS.StorageUnit.FileStorage.Open(ref privFileName))
         {
          FS.StorageUnit.FileStorage.UseLockingFile = false;
          AuditStorageUnitList.Delete(FS);
          if(ActiveStorageUnit == null)
           ShowStartPage = true;
          return Result;
         }

         LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{F7B955A8-7AD9-4186-BA7E-70707D5C45E0}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "ReadAll, FileNamePath (after open): " + privFileName);
         Result = FS;
        }
        catch (AuditExceptionUnit.EStorageWrongPassword)
        {
         // A wrong password sets FPassWordErrorChecked, shows a message, drops the new unit and
         // returns null instead of rethrowing.
         FPassWordErrorChecked = true;
         CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgInfo, 10084, "Filen er beskyttet med adgangskode. Indtast venligst et password.", "", "");
         FS.StorageUnit.FileStorage.UseLockingFile = false;
         AuditStorageUnitList.Delete(FS);
         if(ActiveStorageUnit == null)
          ShowStartPage = true;
         return Result;
        }
        catch (Exception ex)
        {
         // Any other exception is logged and rethrown to the outer catch, which shows the error
         // and resets the app.
         LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{F7B955A8-7AD9-4186-BA7E-70707D5C45E0}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltError, "WriteAll, EXCEPTION: " + ex.Message + ". Filename: " + privFileName);
         throw;
        }

        // A file locked by the user still opens, but a notice is shown, and the client sync below
        // is skipped for it.
        if(FS.UserHasLockedFile)
         CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgInfo, 8237, "Filen er låst og kan ikke redigeres. Du har mulighed for at vælge nyt regnskabsår i menuen filer og foretage årsskifte af filen.", "", "");
        // A file carrying a person id that is not marked as a bureau file is disconnected while a
        // bureau is in use.
        if(tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed() && !FS.IsBureauFile && FS.ClientInfo.PersonId != "")
         DisconnectBureauFile();
        // Client data is synced only while the server state is not ssDisabled.
        if(TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState != tiTigerConnectionUnit.TServerState.ssDisabled)
        {
         // A missing client id is taken from the file's own PersonId, and FindCsvClientId may then
         // replace it through the ref argument.
         if(csvClientId.ClientId == "")
          csvClientId.ClientId = FS.ClientInfo.PersonId;
         // The resolved id is written back to the file and to CurrentClientIDS before the server
         // data is read, so ReadDataFromTiger sees the current ids.
         if(FindCsvClientId(this, ref csvClientId, FS) && !FS.UserHasLockedFile)
         {
          FS.ClientInfo.PersonId = csvClientId.ClientId;
          CurrentClientIDS.Klient_Id = FS.ClientInfo.PersonId;
          CurrentClientIDS.TgPeriod_id = FS.ClientInfo.PeriodId;
          CurrentClientIDS.TgService_id = Borland.Vcl.Units.SysUtils.IntToStr(FS.ClientInfo.ServiceId);
          FS.IsBureauOperationClosed = false;
          TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ReadDataFromTiger(FS, FS.ClientInfo, "", ConvertingFromOldFile);
         }

        }

        ValidateAccountRowManager(FS);
        // The import-file check runs only for files that are not shared.
        if(!FS.AccessManager.FileShared())
        {
         OrgFile = CompDataUnit.TCompData.GetFileImport_FileName(FS);
         privTestClientId = CompDataUnit.TCompData.GetFileImport_CheckSum(FS);
         ImportFileName = OrgFile;
         LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{651079E1-450A-40A7-BB80-938AFB1E7656}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.ReadAll Check SIE file .Orgfile [" + ImportFileName + "]");
         string LdrvOrgFile;
         // Example: "C:\data\x.se" gives drive "C:", length 2, so IsDiskReady('C') is checked; a
         // UNC path gives a longer drive string and skips the disk check.
         if(OrgFile != "")
          LdrvOrgFile = Borland.Vcl.Units.SysUtils.ExtractFileDrive(OrgFile);
         else
          LdrvOrgFile = "";
         if(OrgFile != "")
          if((LdrvOrgFile != null ? LdrvOrgFile.Length : 0) != 2 || CyveviaSystemUtils.TFileUtils.IsDiskReady(LdrvOrgFile[0]))
           if(Borland.Vcl.Units.SysUtils.FileExists(OrgFile))
           {
            // A ".bks" file, or a ".pbs" file when TransferAnnualAccount is false, is first
            // extracted to a temporary file; OrgFile is replaced by that file's path through ref.
            if(Borland.Vcl.Units.SysUtils.AnsiSameText(Borland.Vcl.Units.SysUtils.ExtractFileExt(OrgFile), ".bks") || (Borland.Vcl.Units.SysUtils.AnsiSameText(Borland.Vcl.Units.SysUtils.ExtractFileExt(OrgFile), ".pbs") && !TransferAnnualAccount))
            {
             if(!SieImportUnit.TSieFileReader.ExtractSieFromClosingOfBooks(ref OrgFile))
              return Result;

             DeleteTempFile = true;
             LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{3E9D4713-392C-4D4D-A468-14F51A8FB488}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.ReadAll Check SIE file - extracted 00A-file[" + OrgFile + "]");
            }

            // A stored checksum that differs from Crc32.Crc(OrgFile) means the import source
            // changed; an empty stored checksum skips the check.
            if(privTestClientId != "" && privTestClientId != Cyvevia.Security.Crc32.Crc(OrgFile))
            {
             // Re-import uses ImportFileName, the stored path, not the temporary extracted file.
             if(CYVEVIAMessagesUnit.TMEPMessages.AskMsg(258, Borland.Vcl.Units.SysUtils.Format("Den senest indlæste SIE-fil (%0:S) er ændret. Vil du opdatere?", new object[]{ImportFileName}), CYVEVIAMessagesUnit.TAskMsgBtn.ambBtnYesNo) == CYVEVIAMessagesUnit.TAskMsgResult.amrYes)
              SieImportUnit.TSieFileReader.Import(AuditAppUnit.Units.AuditAppUnit.AuditApp.ForceActiveStorageUnit, SieImportUnit.TSieImportType.sitDefault, ImportFileName, false);
            }

           }

        }

        // Clearing AnythingChanged after the syncs and any re-import means a later OkToDeleteAll
        // will not ask to save a document that was only just read.
        FS.AnythingChanged = false;
        FS.UpdatedTreeStatusNeeded = true;
        ShowStartPage = false;
        NavigationViewInterface.TNavigationViewServices.NavigationView.SetDefaultPage();
        DelphiMruListUnit.TMruListHandler.AddFile(FS.FileName);
       }
       finally
       {
        // The temporary file is removed and the hourglass popped even on early return or
        // exception; DeleteTempFile is set only after a successful extraction.
        if(DeleteTempFile)
         Borland.Vcl.Units.SysUtils.DeleteFile(OrgFile);
        ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor();
       }

       LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{512EB708-3A5F-45FC-9176-605C5FFCA5E7}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "ReadAll 1");
      }
      catch (Exception e)
      {
       // The outer handler unlocks, logs, shows the error, and calls DeleteAll(true) so the app
       // returns to the start page with no document open.
       FS.StorageUnit.FileStorage.UseLockingFile = false;
       LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{459B66E2-EEC4-4BCD-B196-4FA153B2D2B2}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltError, "ReadAll Exception [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.fj.box, ActiveStorageUnit) + "] " + Borland.Vcl.Units.SysUtils.Format("Fejl ved læsning af revisionsfil\r\nFelmeddelelse: \"%0:s\"", new object[]{e.Message}));
       CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgInfo, 1451, Borland.Vcl.Units.SysUtils.Format("Fejl ved læsning af revisionsfil\r\nFelmeddelelse: \"%0:s\"", new object[]{e.Message}), "", "");
       DeleteAll(true);
      }
     }

     // Analytics report the active document, labeled "Started_from_Bureau" for bureau files, with
     // "UndefinedRowmanager" standing in for an empty description.
     if(ActiveStorageUnit != null)
     {
      LDescription = ActiveStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription);
      if(ActiveStorageUnit.IsBureauFile)
      {
       if(LDescription != "")
        AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("OpenDocument", LDescription, "Started_from_Bureau", "");
       else
        AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("OpenDocument", "UndefinedRowmanager", "Started_from_Bureau", "");
      }
      else
      {
       if(LDescription != "")
        AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("OpenDocument", LDescription, "", "");
       else
        AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("OpenDocument", "UndefinedRowmanager", "", "");
      }
     }

    }
    finally
    {
     // The loading flag and password-error flag are always cleared, so no call after this one sees
     // them set.
     AppStatusSet = AppStatusSet & ~(TAppStatusSet.asLoadingStorageUnit);
     FPassWordErrorChecked = false;
    }

    LResult = "Ok";
   }
   finally
   {
    // The END line shows "Error" unless the whole body finished, including the early-return paths,
    // since they leave through this finally block before LResult is set.
    LogNetUnit.TLog.Msg(LogNetUnit.TLog.fb.bop, "{FB7504A0-230D-4B2C-8B34-FAF22992F2F5}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.ReadAll END [" + LResult + "] [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.fj.box, ActiveStorageUnit) + "]");
   }

   return Result;
  }

 }

}
