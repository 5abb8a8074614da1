/*
 * Works out, row by row, whether the information-system checklist grid locks a row and which
 * Swedish guidance text to show. IsDisabledRow fetches the company description model, takes the
 * "answer" column of its "checklist" grid and checks the answers from first to last, and the first
 * answer that decides the case sets the row limit, the UpdateIndex code and the HTML-tagged
 * message. The grid's "menu" column can lock further rows afterwards. If no model is found, every
 * row is reported locked.
 */
using System.ComponentModel;
using Borland.Delphi;
using MvModelUnit;
using CheckListAnswer_InfoSystBaseUnit;
using BaseAppStorageUnit;
using CompDataUnit;
using MvCompanyDescriptionUnit;
using MvUtilsUnit;
namespace CheckListAnswer_InfoSystSveUnit2022_4 {
  /// <summary>
  /// Swedish rule set built on TChLiAnswer_InfoSysBase.
  /// </summary>
  [TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit2022_4")]
  public class TChLiAnswer_InfoSysSve2022_4 : TChLiAnswer_InfoSysBase {
    /// <summary>
    /// Fixed language code, read back by LocalLanguage.
    /// </summary>
    protected internal override string GetLocalLanguage() => "sve";
    /// <summary>
    /// Returns true for a row that must be locked; AnswerStr and UpdateIndex are reset before any
    /// check, and branch order decides which answer is judged, since each branch is only reached
    /// after all earlier ones fail.
    /// </summary>
    public override bool IsDisabledRow(TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex) {
      bool result = false;
      TMd CompanyModel;
      // True by default so a missing model leaves every row locked after the final OR.
      bool lockedByMenu = true;
      // Left at -1 when no branch assigns a code, such as the answer-8 branch with value 7 giving
      // zero against neither "no" nor "yes".
      UpdateIndex = -1;
      AnswerStr = "Provide answer";
      // Uses the years string from MakeYearsStr(1) and the information-system description model's
      // form id; null skips straight to the locked result.
      CompanyModel = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AppStorageUnit, TCompData.MakeYearsStr(1), TInformationSystemCompanyDescriptionModel.MetaTInformationSystemCompanyDescriptionModel.Instance.HardCodedFormId());
      if ((object)CompanyModel != null) {
        TColMd AnswerCol;
        string docText;
        TGridMd grdMd = (TGridMd)(object)CompanyModel.GetModelWithAddress("checklist");
        AnswerCol = (TColMd)(object)((TMd)grdMd).FindModel("answer", false);
        // Each ARow limit is one more than the answer index it follows: value 0 at zero against
        // "no" locks every row above 1.
        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(0) as TStrMd).Value, "no") == 0) {
          UpdateIndex = 1;
          result = ARow > 1;
          AnswerStr = "<b>Dokumentation:</b> Ingen\r\ndokumentation upprättas utöver en kort summering baserad på denna checklista.";
        } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(0) as TStrMd).Value, "yes") != 0) {
          UpdateIndex = 2;
          result = ARow > 1;
          AnswerStr = "<i>Påstående</i> 1 skall besvaras före 2";
        } else if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(1) as TStrMd).Value, "yes") != 0) & (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(1) as TStrMd).Value, "no") != 0)) {
          UpdateIndex = 4;
          result = ARow > 2;
          AnswerStr = "<i>Påstående</i> 2 skall besvaras före  3";
        } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(2) as TStrMd).Value, "no") == 0) {
          UpdateIndex = 5;
          result = ARow > 3;
          AnswerStr = "<b>Dokumentation:</b> Det upprättas en lista över systemen som företaget använder. Ytterligare skapas en sammanfattning av denna checklista. Dokumentation och test av tillgångskontroller och drift görs vid behov.";
        } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(2) as TStrMd).Value, "yes") != 0) {
          UpdateIndex = 6;
          result = ARow > 3;
          AnswerStr = "<i>Påstående</i> 3 skall besvaras före 4";
        } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(3) as TStrMd).Value, "no") == 0) {
          // Rows 5 and 6 and everything past 7 lock here, so row 7 is the one left open while
          // value 6 is unanswered.
          result = (ARow >= 5 && ARow < 7) || ARow > 7;
          if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(6) as TStrMd).Value, "yes") != 0) & (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(6) as TStrMd).Value, "no") != 0)) {
            UpdateIndex = 7;
            AnswerStr = "<i>Påstående</i> 7 skall besvaras";
          }
          else {
            AnswerStr = "<i>Påstående</i> 8 skall besvaras";
            // After value 6 is answered the lock shrinks to rows 5 and 6, freeing row 8 onward.
            result = ARow >= 5 && ARow < 7;
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(7) as TStrMd).Value, "no") == 0) {
              UpdateIndex = 8;
              docText = "<b>Dokumentation:</b> Full dokumentation görs av IT-systemen.";
              AnswerStr = docText + "<br><b>Revisionsåtgärder:</b> IT-kontroller dokumenteras och testas fullt ut.";
            } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(7) as TStrMd).Value, "yes") == 0) {
              UpdateIndex = 9;
              docText = "<b>Dokumentation:</b> Sammanfattning baserad på checklistan. Översikt över IT-systemen upprättas eller överförs från tidigare år om den redan existerar. Dokumentation om ändringshantering överförs från tidigare revision.";
              AnswerStr = docText + "<br><b>Revisionsåtgärder:</b> Verifiering av att det inte skett förändringar av systemen genom benchmarking, versionskontroll eller liknande. Ändringshantering testas inte på nytt. Dokumentation och test av tillgångskontroller och drift görs vid behov.";
            }
          }
        } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(3) as TStrMd).Value, "yes") != 0) {
          UpdateIndex = 10;
          AnswerStr = "<i>Påstående</i> 4 skall besvaras";
          result = ARow > 4;
        } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(4) as TStrMd).Value, "no") == 0) {
          AnswerStr = "";
          if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(5) as TStrMd).Value, "no") == 0) {
            UpdateIndex = 11;
            result = ARow > 6;
            docText = "<b>Dokumentation:</b> Full dokumentation görs av IT-systemen.";
            AnswerStr = docText + "<br><b>Revisionsåtgärder:</b> IT-kontroller dokumenteras och testas fullt ut.";
          } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(5) as TStrMd).Value, "yes") != 0) {
            UpdateIndex = 12;
            result = ARow > 6;
            AnswerStr = "<i>Påstående</i> 6 skall besvaras";
          } else {
            UpdateIndex = 13;
            result = ARow > 6;
            docText = "<b>Dokumentation:</b> Det upprättas en lista över systemen som företaget använder. Ytterligare skapas en sammanfattning av denna checklista.";
            AnswerStr = docText + "<br><b>Revisionsåtgärder:</b> Ändringshantering testas inte. Dokumentation och test av tillgångskontroller och drift görs vid behov. Substanstest av programmerade kontroller görs vid behov i arbetspapper på relevanta ställen.";
          }
        } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(4) as TStrMd).Value, "yes") != 0) {
          UpdateIndex = 14;
          result = ARow > 5;
          AnswerStr = "<i>Påstående</i> 5 skall besvaras";
        } else {
          UpdateIndex = 15;
          result = ARow > 5;
          docText = "<b>Dokumentation:</b> Det upprättas en lista över systemen som företaget använder. Ytterligare skapas en sammanfattning av denna checklista.";
          AnswerStr = docText + "<br><b>Revisionsåtgärder:</b> Ändringshantering testas inte. Dokumentation och test av tillgångskontroller och drift görs vid behov.";
        }
        // A true "menu" cell locks rows from 1 upward regardless of the answers; row 0 is never
        // locked this way.
        lockedByMenu = ARow > 0 && TMvUtil.GetGridCellBoolValue(grdMd, "menu", ARow);
      }
      // OR keeps every lock from the answer rules and adds the menu or missing-model lock.
      result |= lockedByMenu;
      return result;
    }
    /// <summary>
    /// Not shown in design-time property grids; delegates to GetLocalLanguage.
    /// </summary>
    [Browsable(false)]
    public string LocalLanguage {
      get {
        return GetLocalLanguage();
      }
    }
    /// <summary>
    /// Forces the static constructor of the CheckListAnswer_InfoSystSveUnit2022_4 unit class to run
    /// before this type is first used.
    /// </summary>
    static TChLiAnswer_InfoSysSve2022_4() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CheckListAnswer_InfoSystSveUnit2022_4.Units.CheckListAnswer_InfoSystSveUnit2022_4).TypeHandle);
  }
}
