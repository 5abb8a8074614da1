/*
 * Declares another class with no members of its own, so all its behaviour comes from
 * TChLiAnswer_InfoSysBase.
 */
using Borland.Delphi;
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Delphi.System;
using SysUtils = Borland.Delphi.SysUtils;
using Borland.Delphi.Xml;

namespace CheckListAnswer_InfoSystSveUnit2022_4
{
    /// <summary>
    /// Tags the class with the unit name CheckListAnswer_InfoSystSveUnit2022_4.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit2022_4")]
    public class TChLiAnswer_InfoSysSve2022_4: CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
    {
    }
}
