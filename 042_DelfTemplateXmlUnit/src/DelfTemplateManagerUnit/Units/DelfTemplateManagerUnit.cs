/*
 * Holds two template string constants and a static constructor. The constructor forces the static
 * initialization of the VCL, XML, template, address, field, form and type units one after another
 * in the listed order, and then calls Initialize. Reading either constant does not start this
 * chain, because const values are copied into the calling code at compile time.
 */
using System.Runtime.CompilerServices;

namespace DelfTemplateManagerUnit.Units
{
    public sealed class DelfTemplateManagerUnit
    {
        /// <summary>
        /// The extension has no leading dot, so building a file name from it, e.g. "report" + "." +
        /// "dft", must add the separator.
        /// </summary>
        public const string DelfTemplateExt = "dft";
        public const string DelfTemplateType = "delf-template";

        static DelfTemplateManagerUnit()
        {
            // The class constructor is already running here, so this call on its own type returns
            // without running it a second time.
            RuntimeHelpers.RunClassConstructor(typeof(DelfTemplateManagerUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
            // Each call completes the named unit's static initialization before the next one
            // starts, so reordering this list changes which units are set up first.
            RuntimeHelpers.RunClassConstructor(typeof(DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfTypesUnit.Units.DelfTypesUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfAddressUnit.Units.DelfAddressUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfInterfaceUnit.Units.DelfInterfaceUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfAttributesUnit.Units.DelfAttributesUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DcCyveviaAddressUnit.Units.DcCyveviaAddressUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfConstantUnit.Units.DelfConstantUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfEncodedUnit.Units.DelfEncodedUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfFieldsUnit.Units.DelfFieldsUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(DelfFormsUnit.Units.DelfFormsUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(TemplateFileUnit.Units.TemplateFileUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(TemplateFileBaseUnit.Units.TemplateFileBaseUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(TemplateMetadataUnit.Units.TemplateMetadataUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(TemplateXml.Units.TemplateXml).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressManagerUnit.Units.CyveviaAddressManagerUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressInterfaceUnit.Units.CyveviaAddressInterfaceUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SelectTemplateFileNameUnit.Units.SelectTemplateFileNameUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(NoSelectTemplateFileNameUnit.Units.NoSelectTemplateFileNameUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(CyveviaAddressUnit.Units.CyveviaAddressUnit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.XmlIntf).TypeHandle);
            // Initialize has an empty body, so all setup happens through the forced
            // initializations above.
            Initialize();
        }

        /// <summary>
        /// It is public and empty, so calling it again from outside has no effect.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
