/*
 * A common base class for view models; it adds nothing beyond what it inherits from
 * BasePropertyChange.
 */
using System.Runtime.CompilerServices;

namespace Core
{
    public class BaseViewModel : BasePropertyChange
    {
        public BaseViewModel()
        {

        }
    }
}
