/*
 * Gives the settings type a class-reference object: a singleton Instance made by the static
 * constructor, which also runs the settings type's own static constructor, and a Create method
 * that returns a new TFieldNotesModelManagerSettings typed as object.
 */
using System;
#region Resources
using Borland.Delphi;
using System.Runtime.InteropServices;
using System.Security;
using Borland.Vcl;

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
            /// FInstanceTypeHandle records which type this class reference describes.
            /// </summary>
            public  TFieldNotesModelManagerSettingsClass()
            {
                FInstanceTypeHandle = typeof(TFieldNotesModelManagerSettings).TypeHandle;
            }
            static TFieldNotesModelManagerSettingsClass()
            {
                Instance = new TFieldNotesModelManagerSettingsClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFieldNotesModelManagerSettings).TypeHandle);
            }
            public virtual object Create()
            {
                return new TFieldNotesModelManagerSettings();
            }
        }
    }
}
