#region Resources
using Borland.Vcl.Classes;
using Borland.Vcl.SysUtils;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.SysUtils;
using Borland.Delphi.System;
using Borland.Delphi.Windows;
using Borland.Delphi.ActiveX;
using Borland.Vcl.Units.Generic;
using Borland.Vcl.Windows.SysConst;
using Borland.Vcl.Forms;
using Borland.Vcl.Grids;
using Borland.Vcl.OleAuto;
using Borland.Vcl.OleCtrls;
using System.Security;
using VCLX;
using Borland.Vcl;
using Borland.Vcl.Messages;
using Dialogs;
using Borland.Vcl.Types;
using Borland.Vcl.Windows;
using Borland.Vcl.StdCtrls;
using Borland.Vcl.Controls;
using Borland.Vcl.Graphics;
using Borland.Vcl.Menus;
using Borland.Vcl.ExtCtrls;

using LabeledLine;
using HelpSystemUnit;
using CYVEVIASettingsUnit;
using IDelphiFormServiceUnit;
#endregion

namespace FieldNotesPrintOptionsDlgUnit.Units
{
    public sealed class FieldNotesPrintOptionsDlgUnit
    {
        /// <summary>
        /// Empty. Calling it has no effect.
        /// </summary>
        public static void Initialize()
        {
        }
        /// <summary>
        /// Holds one private field for each of TFieldNoteMainPrintSettings and
        /// TFieldnotesPrintOptionsForm. Each field is named the same as its type.
        /// </summary>
        private class UnitTypes
        {
            private TFieldNoteMainPrintSettings TFieldNoteMainPrintSettings;
            private TFieldnotesPrintOptionsForm TFieldnotesPrintOptionsForm;
        }
    }
}
