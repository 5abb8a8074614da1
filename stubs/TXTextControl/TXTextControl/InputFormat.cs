// Stand-in for TX Text Control's InputFormat: the formatting attributes at the input position.
namespace TXTextControl
{
    public class InputFormat
    {
    }
}
