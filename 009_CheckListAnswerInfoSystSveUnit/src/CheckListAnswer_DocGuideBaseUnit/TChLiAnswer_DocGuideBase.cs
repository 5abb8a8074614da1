/*
 * Abstract base for checklist answer helpers. It holds the documentation guide model that derived
 * classes read, and it declares the two hooks they must supply: a language code and a per-row
 * disable check. LocalLanguage forwards to GetLocalLanguage, so a derived class only overrides
 * that method. The remaining instance and static members forward object operations such as Free,
 * ClassName and InheritsFrom to TObjectHelper, passing this or Self unchanged.
 */
using System;

//CheckListAnswer_DocGuideBaseUnit
using BaseAppStorageUnit;
using Borland.Delphi;
using MvDocumentationGuideUnit;
using MvModelUnit;
using System.ComponentModel;
using System.Reflection;

namespace CheckListAnswer_DocGuideBaseUnit
{

[Borland.Delphi.TUnitNameAttribute("CheckListAnswer_DocGuideBaseUnit")]
public abstract partial class TChLiAnswer_DocGuideBase
{
    /// <summary>
    /// Backing field for DocumentationGuideModel. It starts null, and the derived IsDisabledRow
    /// implementations treat null as having no checklist to evaluate.
    /// </summary>
    internal TMvDocumentationGuideModel FDocumentationGuideModel;

    protected internal abstract string GetLocalLanguage();

    /// <summary>
    /// Derived implementations return true when ARow must be disabled. They overwrite AnswerStr and
    /// UpdateIndex on entry, so callers need not initialise them.
    /// </summary>
    public abstract bool IsDisabledRow(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int ARow, ref string AnswerStr, ref int UpdateIndex);

    [Browsable(false)]
    public string LocalLanguage {get => GetLocalLanguage();}

    [Browsable(false)]
    public TMvDocumentationGuideModel DocumentationGuideModel {get => FDocumentationGuideModel; set => FDocumentationGuideModel = value;}

    public void Free() => TObjectHelper.Free(this);

    [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
    public Borland.Delphi.__na21253d601aa31a4612b438b ClassType() => TObjectHelper.ClassType(this);

    [Borland.Delphi.TMethodAttribute(4U)]
    public static string ClassName(TChLiAnswer_DocGuideBase.kb Self) => TObjectHelper.ClassName(Self);

    [Borland.Delphi.TMethodAttribute(4U)]
    public static bool ClassNameIs(TChLiAnswer_DocGuideBase.kb Self, [System.Runtime.InteropServices.In] string Name) => TObjectHelper.ClassNameIs(Self, Name);

    [Borland.Delphi.TMethodAttribute(4U)]
    [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
    public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TChLiAnswer_DocGuideBase.kb Self) => TObjectHelper.ClassParent(Self);

    [Borland.Delphi.TMethodAttribute(4U)]
    public static System.Type ClassInfo(TChLiAnswer_DocGuideBase.kb Self) => TObjectHelper.ClassInfo(Self);

    [Borland.Delphi.TMethodAttribute(4U)]
    public static bool InheritsFrom(TChLiAnswer_DocGuideBase.kb Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass) => TObjectHelper.InheritsFrom(Self, AClass);

    [Borland.Delphi.TMethodAttribute(4U)]
    public static System.Reflection.MemberInfo MethodAddress(TChLiAnswer_DocGuideBase.kb Self, [System.Runtime.InteropServices.In] string AName) => TObjectHelper.MethodAddress(Self, AName);

    [Borland.Delphi.TMethodAttribute(4U)]
    public static string MethodName(TChLiAnswer_DocGuideBase.kb Self, System.Reflection.MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);

    public object FieldAddress([System.Runtime.InteropServices.In] string AName) => TObjectHelper.FieldAddress(this, AName);

    public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);

    /// <summary>
    /// Runs the unit class constructor first, so unit-level initialisation happens before any use
    /// of this type.
    /// </summary>
    static TChLiAnswer_DocGuideBase() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(CheckListAnswer_DocGuideBaseUnit.Units.CheckListAnswer_DocGuideBaseUnit).TypeHandle);

    public TChLiAnswer_DocGuideBase()
    {}
}

}
