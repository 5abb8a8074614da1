/*
 * Class-level companion for TMvEvalEmphasisAndMethodPlanningModel. pf records the model's type
 * handle and its parent metaclass, reports the fixed form id "EvalEmphasis", and builds model
 * instances either from a TMvFormItemMd or from an XML node with a file version and load options.
 * Its static constructor stores a pf instance in brf and then forces the model class's own static
 * constructor to run.
 */
using Borland.Delphi;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MvPlanningUnit
{
    [TUnitName("MvPlanningUnit")]
    public partial class TMvEvalEmphasisAndMethodPlanningModel : TMvPlanningModel
    {
        [ComVisible(false), CLSCompliant(false)]
        public partial class pf : TMvPlanningModel.MetaTMvPlanningModel
        {
            public pf()
            {
                FInstanceTypeHandle = typeof(TMvEvalEmphasisAndMethodPlanningModel).TypeHandle;
                FClassParent = TMvPlanningModel.MetaTMvPlanningModel.Instance;
            }

            static pf()
            {
                // brf is assigned first, so it is already set by the time the model class's static
                // constructor is forced to run on the next line.
                brf = new TMvEvalEmphasisAndMethodPlanningModel.pf();
                RuntimeHelpers.RunClassConstructor(typeof(TMvEvalEmphasisAndMethodPlanningModel).TypeHandle);
            }

            public override string HardCodedFormId()
            {
                return "EvalEmphasis";
            }

            /// <summary>
            /// Factory for building a model from form metadata; ItemMd is passed unchanged to the
            /// model constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307(TMvFormItemMd ItemMd)
            {
                return new TMvEvalEmphasisAndMethodPlanningModel(ItemMd);
            }

            /// <summary>
            /// Factory for loading from XML; when LoadOptions is omitted it is the default value of
            /// its type.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(IXMLNode ModelElement, string FileVersion, TMd.__n61fe8b8c67aa6043a72eb7fa LoadOptions = default(TMd.__n61fe8b8c67aa6043a72eb7fa))
            {
                return new TMvEvalEmphasisAndMethodPlanningModel(ModelElement, FileVersion, LoadOptions);
            }
        }
    }
}
