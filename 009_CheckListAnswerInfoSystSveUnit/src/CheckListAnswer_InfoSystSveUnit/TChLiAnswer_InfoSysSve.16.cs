/*
 * Declares a class that adds no members, so it behaves exactly like TChLiAnswer_InfoSysBase.
 */
using Borland.Delphi;
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Delphi.System;
using SysUtils = Borland.Delphi.SysUtils;
using Borland.Delphi.Xml;

namespace CheckListAnswer_InfoSystSveUnit
{
    /// <summary>
    /// Tags the class with the unit name CheckListAnswer_InfoSystSveUnit.
    /// </summary>
    [Borland.Delphi.TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit")]
    public class TChLiAnswer_InfoSysSve: CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
    {
    }
}
