using System.ComponentModel;

namespace Core
{
    /// <summary>
    /// Property-change plumbing that BaseViewModel and the view models under it inherit.
    /// </summary>
    public class BasePropertyChange : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
