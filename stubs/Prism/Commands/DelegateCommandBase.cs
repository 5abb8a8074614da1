// Stand-in for Prism.Commands.DelegateCommandBase (Prism is not served): a command whose CanExecute is re-queried when an observed property changes.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;

namespace Prism.Commands
{
    public abstract class DelegateCommandBase : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        protected abstract void Execute(object parameter);

        protected abstract bool CanExecute(object parameter);

        void ICommand.Execute(object parameter) => Execute(parameter);

        bool ICommand.CanExecute(object parameter) => CanExecute(parameter);

        /// <summary>Re-queries CanExecute whenever the owner of the property in the expression reports that property changed.</summary>
        protected internal void ObservesPropertyInternal<T>(Expression<Func<T>> propertyExpression)
        {
            var member = propertyExpression.Body as MemberExpression ?? throw new ArgumentException("A property expression is required.", nameof(propertyExpression));
            var owner = member.Expression == null ? null : Expression.Lambda(member.Expression).Compile().DynamicInvoke() as INotifyPropertyChanged;
            if (owner == null) return;
            var name = member.Member.Name;
            owner.PropertyChanged += (s, e) =>
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name) RaiseCanExecuteChanged();
            };
        }
    }
}
