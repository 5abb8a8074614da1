// Stand-in for System.Windows.Interactivity.Behavior<T> (not served): a piece of behaviour attached to one element of type T.
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    public abstract class Behavior<T> : Animatable where T : DependencyObject
    {
        public T AssociatedObject { get; private set; }

        public void Attach(DependencyObject associatedObject)
        {
            // Unlike the library, which throws when the behavior is already attached to another
            // element, this stub just attaches again.
            AssociatedObject = (T)associatedObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }
}
