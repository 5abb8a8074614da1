/*
 * Builds the diagram analysis model, a direct TAuditFormMd with nothing of its own. Its nested
 * Metaclass keeps one static instance, names TMvDiagram_Analysis_Model as its instance type and
 * TAuditFormMd's class reference as its parent, and its two overrides construct the model from a
 * form item or from a saved XML element.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvDiagram_AnalysisUnit
{
    /// <summary>
    /// A diagram analysis form (no file holds it; the form list of the printouts names it): its fields are the ones its form's view and
    /// printout add.
    /// </summary>
    [Borland.Delphi.TUnitName("MvDiagram_AnalysisUnit")]
    public partial class TMvDiagram_Analysis_Model : AuditFormMdUnit.TAuditFormMd
    {
        public TMvDiagram_Analysis_Model(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        /// <summary>
        /// The XML constructor hands the element, FileVersion and the optional Options to
        /// TAuditFormMd unchanged.
        /// </summary>
        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvDiagram_Analysis_Model(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }

        [System.CLSCompliant(false)]
        [ComVisible(false)]
        public class Metaclass : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static readonly new Metaclass Instance = new Metaclass();

            public Metaclass()
            {
                FInstanceTypeHandle = typeof(TMvDiagram_Analysis_Model).TypeHandle;
                // Unlike the company description references, the parent here is the audit form's
                // own shared reference.
                FClassParent = AuditFormMdUnit.TAuditFormMd.MetaClass.Instance;
            }

            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvDiagram_Analysis_Model(ItemMd);
            }

            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options)
            {
                return new TMvDiagram_Analysis_Model(ModelElement, FileVersion, Options);
            }
        }
    }
}
