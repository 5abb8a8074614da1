// Stand-in for the LabeledLine component unit's unit class (the component is Borland.Vcl.TLabeledLine), which form units name only to run its class constructor.
namespace LabeledLine.Units
{
    public sealed class LabeledLine { }
}
