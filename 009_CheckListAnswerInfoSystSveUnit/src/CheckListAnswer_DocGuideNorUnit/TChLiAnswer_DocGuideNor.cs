//CheckListAnswer_DocGuideNorUnit
using BaseAppStorageUnit;
using Borland.Delphi;
using CheckListAnswer_DocGuideBaseUnit;
using MvDocumentationGuideUnit;
using MvModelUnit;
using MvUtilsUnit;
using System.ComponentModel;

namespace CheckListAnswer_DocGuideNorUnit
{
/// <summary>
/// Norwegian checklist rules. Statements are answered in order in the answer column of the
/// "checklist" grid. Rows past the first unanswered or blocking statement are disabled, and
/// AnswerStr carries the text to show.
/// </summary>
[Borland.Delphi.TUnitNameAttribute("CheckListAnswer_DocGuideNorUnit")]
public class TChLiAnswer_DocGuideNor : TChLiAnswer_DocGuideBase
{
    protected internal override string GetLocalLanguage() => "nor";

    /// <summary>
    /// Outputs start as UpdateIndex -1 and a prompt text. The answer column is then checked from
    /// value 0 upward, and the first value that stops the chain fixes UpdateIndex, the text and a
    /// row threshold; rows above that threshold are disabled. The result is ORed with the grid's
    /// "menu" cell for the row, so a row is disabled if either test says so.
    /// </summary>
    public override bool IsDisabledRow(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex)
    {
        bool r = false;
        TMd l;
        bool b1 = true;
        MvModelUnit.TColMd LAnswercolMd;
        UpdateIndex = -1;
        AnswerStr = "Angi et svar";
        // With no model set, r stays false and b1 stays true, so every row, row 0 included, is
        // reported disabled.
        l = DocumentationGuideModel;
        if (l != null)
        {
            // These hard casts throw InvalidCastException if the "checklist" address or the
            // "answer" child resolves to a model of a different type.
            MvModelUnit.TGridMd LGridMd = (MvModelUnit.TGridMd) l.GetModelWithAddress("checklist");
            LAnswercolMd = (MvModelUnit.TColMd) LGridMd.FindModel("answer", false);
            // A "no" on value 0 blocks everything after the first row: UpdateIndex becomes 1 and
            // rows above 1 are disabled. Every answer cell read must be a TStrMd, because
            // otherwise the as-cast yields null and reading Value throws.
            if ((LAnswercolMd.get_Value(0) as TStrMd).Value == "no")
            {
                UpdateIndex = 1;
                r = ARow > 1;
                AnswerStr = "Basert på valg gjort under påstandene foreligger det et forbud mot å anvende ISA for MKE for denne enheten";
            }
            else 
                if ((LAnswercolMd.get_Value(0) as TStrMd).Value != "yes")
                {
                    UpdateIndex = 2;
                    r = ARow > 1;
                    AnswerStr = "<i>Påstand</i> 1 skal besvares før 2";
                }
                else 
                    if ((LAnswercolMd.get_Value(1) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(1) as TStrMd).Value != "no")
                    {
                        UpdateIndex = 3;
                        r = ARow > 2;
                        AnswerStr = "<i>Påstand</i> 2 skal besvares før 3";
                    }
                    else 
                        if ((LAnswercolMd.get_Value(2) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(2) as TStrMd).Value != "no")
                        {
                            UpdateIndex = 4;
                            r = ARow > 3;
                            AnswerStr = "<i>Påstand</i> 3 skal besvares før 4";
                        }
                        else 
                            if ((LAnswercolMd.get_Value(3) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(3) as TStrMd).Value != "no")
                            {
                                UpdateIndex = 5;
                                r = ARow > 4;
                                AnswerStr = "<i>Påstand</i> 4 skal besvares før 5";
                            }
                            else 
                                if ((LAnswercolMd.get_Value(4) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(4) as TStrMd).Value != "no")
                                {
                                    UpdateIndex = 6;
                                    r = ARow > 5;
                                    AnswerStr = "<i>Påstand</i> 5 skal besvares før 6";
                                }
                                else 
                                    if ((LAnswercolMd.get_Value(5) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(5) as TStrMd).Value != "no")
                                    {
                                        UpdateIndex = 7;
                                        r = ARow > 6;
                                        AnswerStr = "<i>Påstand</i> 6 skal besvares før 7";
                                    }
                                    else 
                                        if ((LAnswercolMd.get_Value(6) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(6) as TStrMd).Value != "no")
                                        {
                                            UpdateIndex = 8;
                                            r = ARow > 7;
                                            AnswerStr = "<i>Påstand</i> 7 skal besvares før 8";
                                        }
                                        else 
                                            if ((LAnswercolMd.get_Value(7) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(7) as TStrMd).Value != "no")
                                            {
                                                UpdateIndex = 9;
                                                r = ARow > 8;
                                                AnswerStr = "<i>Påstand</i> 8 skal besvares før 9";
                                            }
                                            else 
                                                if ((LAnswercolMd.get_Value(8) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(8) as TStrMd).Value != "no")
                                                {
                                                    UpdateIndex = 10;
                                                    r = ARow > 9;
                                                    AnswerStr = "<i>Påstand</i> 9 skal besvares før 10";
                                                }
                                                else 
                                                    if ((LAnswercolMd.get_Value(9) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(9) as TStrMd).Value != "no")
                                                    {
                                                        UpdateIndex = 11;
                                                        r = ARow > 10;
                                                        AnswerStr = "<i>Påstand</i> 10 skal besvares før 11";
                                                    }
                                                    else 
                                                        if ((LAnswercolMd.get_Value(10) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(10) as TStrMd).Value != "no")
                                                        {
                                                            UpdateIndex = 12;
                                                            r = ARow > 11;
                                                            AnswerStr = "<i>Påstand</i> 11 skal besvares før 12";
                                                        }
                                                        else 
                                                            if ((LAnswercolMd.get_Value(11) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(11) as TStrMd).Value != "no")
                                                            {
                                                                UpdateIndex = 13;
                                                                r = ARow > 12;
                                                                AnswerStr = "<i>Påstand</i> 12 skal besvares før 13";
                                                            }
                                                            else 
                                                                if ((LAnswercolMd.get_Value(12) as TStrMd).Value == "no")
                                                                {
                                                                    UpdateIndex = 15;
                                                                    r = ARow > 13;
                                                                    // The wording chosen depends on whether
                                                                    // AnyAnswerIsNo finds a "no" among the values it
                                                                    // scans.
                                                                    if (AnyAnswerIsNo(LAnswercolMd))
                                                                        AnswerStr = "<b>Dokumentation:</b> Enheten oppfyller ikke kravet til å være definert under begrepet små foretak etter regnskapsloven, og kan derfor ikke anvende ISA for MKE";
                                                                    else 
                                                                        AnswerStr = "<b>Dokumentasjon:</b> Enheten oppfyller ikke kravet til å være definert under begrepet små foretak etter regnskapsloven, og kan derfor ikke anvende ISA for MKE";
                                                                }
                                                                else 
                                                                    if ((LAnswercolMd.get_Value(12) as TStrMd).Value == "yes")
                                                                    {
                                                                        // UpdateIndex 16 marks the "yes" outcome. A "no"
                                                                        // found by AnyAnswerIsNo switches from the positive
                                                                        // text to the one reporting unmet conditions.
                                                                        UpdateIndex = 16;
                                                                        r = ARow > 13;
                                                                        if (AnyAnswerIsNo(LAnswercolMd))
                                                                            AnswerStr = "<b>Dokumentation:</b> Basert på påstandene er det indikasjoner på at enkelte forutsetninger for å kunne benytte seg av ISA for MKE i revisjonen av denne enheten er ikke oppfylt";
                                                                        else 
                                                                            AnswerStr = "<b>Dokumentasjon:</b> ISA for MKE kan benyttes på denne enheten";
                                                                    }
            // The menu test never disables row 0 or any lower row. No threshold above does either,
            // since each threshold is at least 1, so with a model present row 0 always returns
            // false.
            b1 = ARow > 0 && TMvUtil.GetGridCellBoolValue(LGridMd, "menu", ARow);
        }
        r = r | b1;
        return r;
    }

    /// <summary>
    /// Declares a second LocalLanguage that hides the inherited one. Both call GetLocalLanguage, so
    /// either one returns "nor".
    /// </summary>
    [Browsable(false)]
    public string LocalLanguage {get => GetLocalLanguage();}

    /// <summary>
    /// Forces the unit class constructor to run before this type is first used.
    /// </summary>
    static TChLiAnswer_DocGuideNor() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckListAnswer_DocGuideNorUnit.Units.CheckListAnswer_DocGuideNorUnit).TypeHandle);

    /// <summary>
    /// Returns true as soon as a "no" is found among values 1 through ModelCount() - 2, so the
    /// first and last entries are never read. Example: ModelCount() of 14 gives LastIndex 12 and
    /// scans values 1 to 12. With ModelCount() of 2 or less the loop does not run and the result is
    /// false.
    /// </summary>
    private static bool AnyAnswerIsNo(MvModelUnit.TColMd AnswerColMd)
    {
        bool r = false;
        int LastIndex, i;
        LastIndex = AnswerColMd.ModelCount() - 2;
        for (i = 1; i <= LastIndex; i++)
        {
            if ((AnswerColMd.get_Value(i) as TStrMd).Value == "no")
            {
                r = true;
                break;
            }
            r = false;
        }
        return r;
    }
}

}
