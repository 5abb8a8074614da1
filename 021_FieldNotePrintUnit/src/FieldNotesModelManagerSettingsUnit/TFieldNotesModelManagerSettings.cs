using System;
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
using System.Runtime.InteropServices;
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
#endregion

using FieldNotesTypes;

namespace FieldNotesModelManagerSettingsUnit
{
    [TUnitName("FieldNotesModelManagerSettingsUnit")]
    public partial class TFieldNotesModelManagerSettings
    {
        [CLSCompliant(false),ComVisible(false)]
        public partial class TFieldNotesModelManagerSettingsClass: TClass
        {
            /// <summary>
            /// Only the instance type handle is set here. FClassParent is not assigned, unlike in
            /// the manager's class reference.
            /// </summary>
            public  TFieldNotesModelManagerSettingsClass()
            {
                FInstanceTypeHandle = typeof(TFieldNotesModelManagerSettings).TypeHandle;
            }
            /// <summary>
            /// Instance is created once per application domain. RunClassConstructor ensures the
            /// settings type's static constructor has run before the reference is used.
            /// </summary>
            static TFieldNotesModelManagerSettingsClass()
            {
                Instance = new TFieldNotesModelManagerSettingsClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFieldNotesModelManagerSettings).TypeHandle);
            }
            /// <summary>
            /// Creates settings with the parameterless constructor. It takes no arguments, so any
            /// other state has to be set afterwards.
            /// </summary>
            public virtual object Create()
            {
                return new TFieldNotesModelManagerSettings();
            }
        }
    }
}
