/*
 * Decides, for one row of the information-system checklist grid, whether that row is locked and
 * which Norwegian guidance text goes with it. IsDisabledRow loads the company description model,
 * reads the "answer" column of its "checklist" grid and walks the answers in order, stopping at
 * the first one that settles the outcome. Each stop sets a row limit, an UpdateIndex code and an
 * HTML-tagged message through the ref parameters. A per-row "menu" flag can add a lock on top of
 * that, and without a model every row comes back locked.
 */
using System.ComponentModel;
using Borland.Delphi;
using MvModelUnit;
using CheckListAnswer_InfoSystBaseUnit;
using BaseAppStorageUnit;
using CompDataUnit;
using MvCompanyDescriptionUnit;
using MvUtilsUnit;
namespace CheckListAnswer_InfoSystNorUnit2022_4 {
  /// <summary>
  /// Norwegian rule set on top of TChLiAnswer_InfoSysBase.
  /// </summary>
  [TUnitNameAttribute("CheckListAnswer_InfoSystNorUnit2022_4")]
  public class TChLiAnswer_InfoSysNor2022_4 : TChLiAnswer_InfoSysBase {
    /// <summary>
    /// Fixed language code, also exposed through LocalLanguage.
    /// </summary>
    protected internal override string GetLocalLanguage() => "nor";
    /// <summary>
    /// Returns true when row ARow must be locked. Both ref values are overwritten first, so what
    /// the caller passes in is ignored, and later answers are only consulted once every earlier
    /// branch has been passed.
    /// </summary>
    public override bool IsDisabledRow(TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex) {
      bool result = false;
      TMd CompanyModel;
      // Starts true so that, with no company model, the final OR locks every row.
      bool lockedByMenu = true;
      // Stays -1 only when no branch assigns a code, e.g. in the answer-8 branch when value 7
      // checks to zero against neither "no" nor "yes".
      UpdateIndex = -1;
      AnswerStr = "Provide answer";
      // The lookup uses the years string from MakeYearsStr(1) and the form id of the
      // information-system description model; a null result leads to the all-locked return.
      CompanyModel = TMvCompanyDescriptionModel.GetCompanyDescriptionModel(AppStorageUnit, TCompData.MakeYearsStr(1), TInformationSystemCompanyDescriptionModel.MetaTInformationSystemCompanyDescriptionModel.Instance.HardCodedFormId());
      if ((object)CompanyModel != null) {
        TColMd AnswerCol;
        string docText;
        TGridMd grdMd = (TGridMd)(object)CompanyModel.GetModelWithAddress("checklist");
        AnswerCol = (TColMd)(object)((TMd)grdMd).FindModel("answer", false);
        // The ARow limits sit one above the answer index being judged: a zero result for value 0
        // against "no" gives ARow > 1, so rows above 1 lock.
        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(0) as TStrMd).Value, "no") == 0) {
          UpdateIndex = 1;
          result = ARow > 1;
          AnswerStr = "<b>Dokumentasjon:</b> Ingen\r\nDokumentasjon utover en kort oppsummering basert på denne sjekklisten. Baserer seg på manuelle regnskapssystemer og tilhørende prosesser. Dette dokumenteres separat";
        }
        else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(0) as TStrMd).Value, "yes") != 0) {
          UpdateIndex = 2;
          result = ARow > 1;
          AnswerStr = "<i>Påstand</i> 1 skal besvares før 2";
        } else if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(1) as TStrMd).Value, "yes") != 0) & (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(1) as TStrMd).Value, "no") != 0)) {
          UpdateIndex = 4;
          result = ARow > 2;
          AnswerStr = "<i>Påstand</i> 2 skal besvares før 3";
        } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(2) as TStrMd).Value, "no") == 0) {
          UpdateIndex = 5;
          result = ARow > 3;
          AnswerStr = "<b>Dokumentasjon:</b> Det legges inn en liste over systemene som selskapet benytter. I tillegg genereres en oppsummering av denne sjekklisten. Dokumentasjon og testing av tilgangskontroller og drift etter behov.";
        } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(2) as TStrMd).Value, "yes") != 0) {
          UpdateIndex = 6;
          result = ARow > 3;
          AnswerStr = "<i>Påstand</i> 3 skal besvares før 4";
        } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(3) as TStrMd).Value, "no") == 0) {
          // Example: with value 3 at zero against "no" and value 6 unanswered, rows 5, 6 and
          // everything above 7 lock, leaving row 7 open.
          result = (ARow >= 5 && ARow < 7) || ARow > 7;
          if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(6) as TStrMd).Value, "yes") != 0) & (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(6) as TStrMd).Value, "no") != 0)) {
            UpdateIndex = 7;
            AnswerStr = "<i>Påstand</i> 7 må besvares";
          }
          else {
            AnswerStr = "<i>Påstand</i> 8 må besvares";
            // Once value 6 is answered, only rows 5 and 6 stay locked, which opens row 8 and
            // beyond.
            result = ARow >= 5 && ARow < 7;
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(7) as TStrMd).Value, "no") == 0) {
              UpdateIndex = 8;
              docText = "<b>Dokumentasjon:</b> Full dokumentasjon av IT-systemer.";
              AnswerStr = docText + "<br><b>Revisjonshandlinger:</b> IT-kontroller dokumenteres og testes fullt ut.";
            } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(7) as TStrMd).Value, "yes") == 0) {
              UpdateIndex = 9;
              docText = "<b>Dokumentasjon:</b> Oppsummering basert på sjekklisten. Skjema fo IT-systemer fylles ut ved første gangs bruk av systemet eller videreføres hvis det allerede ligger inne. Dokumentasjon på endringshåndtering videreføres fra den revisjon vi bygger på.";
              AnswerStr = docText + "<br><b>Revisjonshandlinger:</b> Verifisering at det ikke har vært endringer i systemene gjennom benchmarking, versjonskontroll e.l. Endringshåndtering testes ikke på nytt. Dokumentasjon og testing av tilgangskontroller og drift etter behov.";
            }
          }
        } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(3) as TStrMd).Value, "yes") != 0) {
          UpdateIndex = 10;
          AnswerStr = "<i>Påstand</i> 4 må besvares";
          result = ARow > 4;
        } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(4) as TStrMd).Value, "no") == 0) {
          // Every one of the three branches below writes its own text over this.
          AnswerStr = "";
          if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(5) as TStrMd).Value, "no") == 0) {
            UpdateIndex = 11;
            result = ARow > 6;
            docText = "<b>Dokumentasjon:</b> Full dokumentasjon av IT-systemer.";
            AnswerStr = docText + "<br><b>Revisjonshandlinger:</b> IT-kontroller dokumenteres og testes fullt ut";
          } else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(5) as TStrMd).Value, "yes") != 0) {
            UpdateIndex = 12;
            result = ARow > 6;
            AnswerStr = "<i>Påstand</i> 6 må besvares";
          } else {
            UpdateIndex = 13;
            result = ARow > 6;
            docText = "<b>Dokumentasjon:</b> Det legges inn en liste over systemene som selskapet benytter. I tillegg genereres en oppsummering basert på denne sjekklisten";
            AnswerStr = docText + "<br><b>Revisjonshandlinger:</b> Endringshåndtering testes ikke. Dokumentasjon og testing av tilgangskontroller og drift etter behov. Substanstesting av programmerte kontroller etter behov i arbeidspapirer på relevante steder.";
          }
        }
        else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(((object)AnswerCol.get_Value(4) as TStrMd).Value, "yes") != 0) {
          UpdateIndex = 14;
          result = ARow > 5;
          AnswerStr = "<i>Påstand</i> 5 må besvares";
        }
        else {
          UpdateIndex = 15;
          result = ARow > 5;
          docText = "<b>Dokumentasjon:</b> Det legges inn en liste over systemene som selskapet benytter. I tillegg genereres en oppsummering basert på denne sjekklisten";
          AnswerStr = docText + "<br><b>Revisjonshandlinger:</b> Endringshåndtering testes ikke. Dokumentasjon og testing av tilgangskontroller og drift etter behov.";
        }
        // Row 0 never gets a menu lock; for other rows a true "menu" cell locks the row whatever
        // the answers decided.
        lockedByMenu = ((ARow > 0 && TMvUtil.GetGridCellBoolValue(grdMd, "menu", ARow)));
      }
      // OR means the menu flag or a missing model can only add locks, never lift one set by the
      // answer rules.
      result |= lockedByMenu;
      return result;
    }
    /// <summary>
    /// Hidden from design-time property grids; reads through the overridable GetLocalLanguage.
    /// </summary>
    [Browsable(false)]
    public string LocalLanguage {
      get {
        return GetLocalLanguage();
      }
    }
    /// <summary>
    /// Makes sure the static constructor of the CheckListAnswer_InfoSystNorUnit2022_4 unit class
    /// has run before this type is first used.
    /// </summary>
    static TChLiAnswer_InfoSysNor2022_4() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::CheckListAnswer_InfoSystNorUnit2022_4.Units.CheckListAnswer_InfoSystNorUnit2022_4).TypeHandle);
  }
}
