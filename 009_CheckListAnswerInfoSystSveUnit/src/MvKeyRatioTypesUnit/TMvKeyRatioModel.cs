/*
 * Declares the key ratio form model, which adds nothing to TAuditFormMd. Its class reference files
 * it under the group "/key-ratios" with the fixed id "key-ratio", the group it shares with the
 * summary review form. The factory overrides create the model from a navigation tree item or from
 * an XML element and the file's version.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvKeyRatioTypesUnit
{
    /// <summary>
    /// The key ratio form (the key ratios of the financial years), under the year in "key-ratios".
    /// </summary>
    [Borland.Delphi.TUnitName("MvKeyRatioTypesUnit")]
    public partial class TMvKeyRatioModel : AuditFormMdUnit.TAuditFormMd
    {
        public TMvKeyRatioModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvKeyRatioModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TMvKeyRatioModel).TypeHandle;
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            public override string GroupString()
            {
                return "/key-ratios";
            }

            public override string HardCodedFormId()
            {
                return "key-ratio";
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                // FormDataNeeded calls this with its own item when the file lacks the form's
                // model, then adds the result under the parent model of the form's address.
                return new TMvKeyRatioModel(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvKeyRatioModel(ModelElement, FileVersion, Options);
            }
        }
    }
}
