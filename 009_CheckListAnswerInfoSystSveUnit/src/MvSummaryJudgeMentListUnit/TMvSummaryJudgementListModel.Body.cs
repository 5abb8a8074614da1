using System.Runtime.InteropServices;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvSummaryJudgeMentListUnit
{
    // The constructors of the form and its class reference's singleton (no other file holds them); the form adds no
    // fields of its own.
    public partial class TMvSummaryJudgementListModel
    {
        internal static ry bty;

        public TMvSummaryJudgementListModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        [Borland.Delphi.TIdentifier("CreateXml")]
        public TMvSummaryJudgementListModel(IXMLNode ModelElement, string FileVersion, [Optional] TMd.__n61fe8b8c67aa6043a72eb7fa Options) : base(ModelElement, FileVersion, Options)
        {
        }
    }
}
