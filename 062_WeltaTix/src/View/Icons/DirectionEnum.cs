/*
 * Four directions numbered 0 to 3, with Up as the default value.
 */
namespace WeltaTix.View.Icons
{
    public enum DirectionEnum
    {
        Up = 0,
        Down = 1,
        Left = 2,
        Right = 3
    }
}
