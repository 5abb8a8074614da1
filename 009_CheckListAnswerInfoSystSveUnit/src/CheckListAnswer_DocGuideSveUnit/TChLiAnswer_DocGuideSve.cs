//CheckListAnswer_DocGuideSveUnit
using BaseAppStorageUnit;
using Borland.Delphi;
using CheckListAnswer_DocGuideBaseUnit;
using MvDocumentationGuideUnit;
using MvModelUnit;
using MvUtilsUnit;
using System.ComponentModel;

namespace CheckListAnswer_DocGuideSveUnit
{
/// <summary>
/// Swedish checklist rules. The answer column of the "checklist" grid is read statement by
/// statement, and rows beyond the first unanswered or blocking statement are disabled. AnswerStr
/// carries the guidance text for the caller to show.
/// </summary>
[Borland.Delphi.TUnitNameAttribute("CheckListAnswer_DocGuideSveUnit")]
public class TChLiAnswer_DocGuideSve : TChLiAnswer_DocGuideBase
{
    protected internal override string GetLocalLanguage() => "sve";

    /// <summary>
    /// Starts from UpdateIndex -1 and a default prompt, then walks the answer column from value 0.
    /// The first value that stops the walk sets UpdateIndex, the guidance text and a row threshold,
    /// and rows above that threshold are disabled. That result is ORed with the row's "menu" grid
    /// cell, so either condition disables the row.
    /// </summary>
    public override bool IsDisabledRow(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex)
    {
        bool r = false;
        TMd l;
        bool b1 = true;
        MvModelUnit.TColMd LAnswercolMd;
        UpdateIndex = -1;
        // This default survives in two cases: when the model is null, and when values 0 to 11 are
        // answered but value 12 is neither "yes" nor "no", since no branch below then matches.
        AnswerStr = "<i>Påstående</i> 13 måste besvaras";
        // A null model leaves r false and b1 true, so every row is reported disabled.
        l = DocumentationGuideModel;
        if (l != null)
        {
            // The hard casts throw InvalidCastException when the "checklist" address or the
            // "answer" child is a model of another type.
            MvModelUnit.TGridMd LGridMd = (MvModelUnit.TGridMd) l.GetModelWithAddress("checklist");
            LAnswercolMd = (MvModelUnit.TColMd) LGridMd.FindModel("answer", false);
            // A "no" on value 0 is final: UpdateIndex becomes 1 and every row after row 1 is
            // disabled, whatever later answers hold. Every answer cell read must be a TStrMd, or
            // the as-cast gives null and reading Value throws.
            if ((LAnswercolMd.get_Value(0) as TStrMd).Value == "no")
            {
                UpdateIndex = 1;
                r = ARow > 1;
                AnswerStr = "<b>Dokumentation:</b><br>ISA för LCE kan inte användas som revisionsstandard för detta uppdrag.<br><br>Se ISA för LCE, del A, för de särskilda företagskategorier för vilka det är förbjudet att använda ISA för LCE (dvs specifika förbud).";
            }
            else 
                if ((LAnswercolMd.get_Value(0) as TStrMd).Value != "yes")
                {
                    UpdateIndex = 2;
                    r = ARow > 1;
                    AnswerStr = "<i>Påstående</i> 1 ska besvaras före 2";
                }
                else 
                    if ((LAnswercolMd.get_Value(1) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(1) as TStrMd).Value != "no")
                    {
                        UpdateIndex = 3;
                        r = ARow > 2;
                        AnswerStr = "<i>Påstående</i> 2 ska besvaras före 3";
                    }
                    else 
                        if ((LAnswercolMd.get_Value(2) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(2) as TStrMd).Value != "no")
                        {
                            UpdateIndex = 4;
                            r = ARow > 3;
                            AnswerStr = "<i>Påstående</i> 3 ska besvaras före 4";
                        }
                        else 
                            if ((LAnswercolMd.get_Value(3) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(3) as TStrMd).Value != "no")
                            {
                                UpdateIndex = 5;
                                r = ARow > 4;
                                AnswerStr = "<i>Påstående</i> 4 ska besvaras före 5";
                            }
                            else 
                                if ((LAnswercolMd.get_Value(4) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(4) as TStrMd).Value != "no")
                                {
                                    UpdateIndex = 6;
                                    r = ARow > 5;
                                    AnswerStr = "<i>Påstående</i> 5 ska besvaras före 6";
                                }
                                else 
                                    if ((LAnswercolMd.get_Value(5) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(5) as TStrMd).Value != "no")
                                    {
                                        UpdateIndex = 7;
                                        r = ARow > 6;
                                        AnswerStr = "<i>Påstående</i> 6 ska besvaras före 7";
                                    }
                                    else 
                                        if ((LAnswercolMd.get_Value(6) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(6) as TStrMd).Value != "no")
                                        {
                                            UpdateIndex = 8;
                                            r = ARow > 7;
                                            AnswerStr = "<i>Påstående</i> 7 ska besvaras före 8";
                                        }
                                        else 
                                            if ((LAnswercolMd.get_Value(7) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(7) as TStrMd).Value != "no")
                                            {
                                                UpdateIndex = 9;
                                                r = ARow > 8;
                                                AnswerStr = "<i>Påstående</i> 8 ska besvaras före 9";
                                            }
                                            else 
                                                if ((LAnswercolMd.get_Value(8) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(8) as TStrMd).Value != "no")
                                                {
                                                    UpdateIndex = 10;
                                                    r = ARow > 9;
                                                    AnswerStr = "<i>Påstående</i> 9 ska besvaras före 10";
                                                }
                                                else 
                                                    if ((LAnswercolMd.get_Value(9) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(9) as TStrMd).Value != "no")
                                                    {
                                                        UpdateIndex = 11;
                                                        r = ARow > 10;
                                                        AnswerStr = "<i>Påstående</i> 10 ska besvaras före 11";
                                                    }
                                                    else 
                                                        if ((LAnswercolMd.get_Value(10) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(10) as TStrMd).Value != "no")
                                                        {
                                                            UpdateIndex = 12;
                                                            r = ARow > 11;
                                                            AnswerStr = "<i>Påstående</i> 11 ska besvaras före 12";
                                                        }
                                                        else 
                                                            if ((LAnswercolMd.get_Value(11) as TStrMd).Value != "yes" && (LAnswercolMd.get_Value(11) as TStrMd).Value != "no")
                                                            {
                                                                UpdateIndex = 13;
                                                                r = ARow > 12;
                                                                AnswerStr = "<i>Påstående</i> 12 ska besvaras före 13";
                                                            }
                                                            else 
                                                                if ((LAnswercolMd.get_Value(12) as TStrMd).Value == "no")
                                                                {
                                                                    UpdateIndex = 15;
                                                                    r = ARow > 13;
                                                                    // AnyAnswerIsNo selects which of the two texts is
                                                                    // used for this outcome.
                                                                    if (AnyAnswerIsNo(LAnswercolMd))
                                                                        AnswerStr = "<b>Dokumentation:</b><br>De kvantitativa gränsvärdena för företaget/koncernen är överskridna, dvs ISA för LCE kan inte användas som revisionsstandard för detta uppdrag.";
                                                                    else 
                                                                        AnswerStr = "<b>Dokumentation:</b><br>De kvantitativa gränsvärdena för företaget/koncernen är överskridna, Se ISA för LCE, del A.4, dvs ISA för LCE kan inte användas som revisionsstandard för detta uppdrag.";
                                                                }
                                                                else 
                                                                    if ((LAnswercolMd.get_Value(12) as TStrMd).Value == "yes")
                                                                    {
                                                                        UpdateIndex = 16;
                                                                        r = ARow > 13;
                                                                        // If a "no" is found among the scanned values, the
                                                                        // caution text is used. Otherwise the text states
                                                                        // that the standard can be used for this engagement.
                                                                        if (AnyAnswerIsNo(LAnswercolMd))
                                                                            AnswerStr = "<b>Dokumentation:</b><br>När något/några av de kvalitativa kännetecknen INTE är uppfyllda för företaget/koncernen (<b>Falskt</b> på påstående 2-12), får i normalfallet ISA för LCE inte användas som revisionsstandard för detta uppdrag.<br>Listan är inte uttömmande och inte heller avsedd att vara absolut och andra relevanta frågor kan också behöva beaktas.<br><br>Se ISA för LCE, del A.3, för de överväganden man behöver göra för om ISA för LCE ändå ska kunna användas.";
                                                                        else 
                                                                            AnswerStr = "<b>Dokumentation:</b> ISA för LCE kan användas som revisionsstandard för detta uppdrag.";
                                                                    }
            // Row 0 and below are never disabled by the menu test. Every threshold above is at
            // least 1, so with a model present row 0 always returns false.
            b1 = ARow > 0 && TMvUtil.GetGridCellBoolValue(LGridMd, "menu", ARow);
        }
        r = r | b1;
        return r;
    }

    /// <summary>
    /// Hides the inherited LocalLanguage. Both versions go through GetLocalLanguage and so return
    /// "sve".
    /// </summary>
    [Browsable(false)]
    public string LocalLanguage {get => GetLocalLanguage();}

    /// <summary>
    /// Makes the unit class constructor run before this type is first used.
    /// </summary>
    static TChLiAnswer_DocGuideSve() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckListAnswer_DocGuideSveUnit.Units.CheckListAnswer_DocGuideSveUnit).TypeHandle);

    /// <summary>
    /// Scans values 1 through ModelCount() - 2, skipping the first and last entries, and returns
    /// true at the first "no". Example: ModelCount() of 14 scans values 1 to 12. A count of 2 or
    /// less scans nothing and returns false.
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
