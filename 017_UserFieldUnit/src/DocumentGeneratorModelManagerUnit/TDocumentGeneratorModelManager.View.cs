using DataModelTypes;

namespace DocumentGeneratorModelManagerUnit
{
    public partial class TDocumentGeneratorModelManager
    {
        /// <summary>A new template view (TDocGenView) on the view manager's form for each template shown.</summary>
        protected internal override IMEPView CreateView(System.ComponentModel.Component AOwner, IMEPModel Model, object Options, IMEPView CurrentView)
        {
            return new DocGenViewUnit.TDocGenView(AOwner);
        }
    }
}
