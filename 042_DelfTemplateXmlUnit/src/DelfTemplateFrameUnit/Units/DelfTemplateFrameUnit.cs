using System.Runtime.CompilerServices;
using TemplateMetadataUnit;
using SysUtils = Borland.Vcl.Units.SysUtils;

namespace DelfTemplateFrameUnit.Units
{
    /// <summary>
    /// Unit holder for the template frame; its static setup brings up the VCL units and the
    /// template manager units first.
    /// </summary>
    public sealed class DelfTemplateFrameUnit
    {
        static DelfTemplateFrameUnit()
        {
            // Running its own class constructor here is a no-op while that constructor is already
            // in progress.
            RuntimeHelpers.RunClassConstructor(typeof(DelfTemplateFrameUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.CheckLst).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(TemplateMetadataUnit.Units.TemplateMetadataUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(TemplateManagerUnit.Units.TemplateManagerUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfTemplateManagerUnit.Units.DelfTemplateManagerUnit).TypeHandle);
            // Reached only after every listed unit has been initialized.
            Initialize();
        }

        /// <summary>
        /// Sort callback: orders templates by Name, then by Description, both case-insensitive, so
        /// the templates of one name (the frame's group) stay together.
        /// Both arguments must be TTemplateMetadata, because a failed "as" cast gives null and the
        /// property read then throws.
        /// </summary>
        internal static int CompareTemplates(object AItem1, object AItem2)
        {
            var result = SysUtils.AnsiCompareText((AItem1 as TTemplateMetadata).Name, (AItem2 as TTemplateMetadata).Name);
            // Ties on Name fall back to Description, e.g. ("Invoice","b") and ("invoice","a")
            // compare equal first, then "a" sorts before "b".
            if (result == 0)
                result = SysUtils.AnsiCompareText((AItem1 as TTemplateMetadata).Description, (AItem2 as TTemplateMetadata).Description);
            return result;
        }

        public static void Initialize()
        {
        }
    }
}
