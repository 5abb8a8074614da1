/*
 * Supplies the class reference for TFieldNotesModelManager, which the print-node code passes to
 * InsertModelManager to obtain the field-notes manager. Unlike the settings class reference, it
 * also links FClassParent to the TMEPModelManager class reference, so the parent chain follows the
 * inheritance.
 */
using System;
#region Resources
using Borland.Delphi;
using Borland.Vcl;
using System.Runtime.InteropServices;

#endregion

using LabeledLine;
using TorvaVio;
using FieldNotesModelManagerSettingsUnit;

namespace FieldNotesModelManagerUnit
{
    [TUnitName("FieldNotesModelManagerUnit")]
    public partial class TFieldNotesModelManager : TMEPModelManager
    {
        [CLSCompliant(false),ComVisible(false)]
        public partial class TFieldNotesModelManagerClass: TMEPModelManagerClass
        {
            public TFieldNotesModelManagerClass()
            {
                FInstanceTypeHandle = typeof(TFieldNotesModelManager).TypeHandle;
                FClassParent = TMEPModelManager.TMEPModelManagerClass.Instance;
            }
            static TFieldNotesModelManagerClass()
            {
                Instance = new TFieldNotesModelManagerClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFieldNotesModelManager).TypeHandle);
            }
            /// <summary>
            /// Returns object, so callers cast it to TFieldNotesModelManager.
            /// </summary>
            public  virtual object Create()
            {
                return new TFieldNotesModelManager();
            }
        }
    }
}
