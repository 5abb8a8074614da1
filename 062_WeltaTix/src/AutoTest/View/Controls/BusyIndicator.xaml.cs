/*
 * Enumerates three animation modes, hidden, stopped and running, numbered zero to two.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace WeltaTix.AutoTest.View.Controls
{
    public enum AnimationModeType
    {
        Hidden = 0,
        Stopped = 1,
        Running = 2
    }
}
