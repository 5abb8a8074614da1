// Stand-in for the LabeledLine unit's TLabeledLine, a third-party VCL control: a caption with a line beside it on a form.
using System.ComponentModel;
using Borland.Vcl;

namespace LabeledLine
{
    public class TLabeledLine : TGraphicControl
    {
        public TLabeledLine(Component AOwner) : base(AOwner) { }
    }
}
