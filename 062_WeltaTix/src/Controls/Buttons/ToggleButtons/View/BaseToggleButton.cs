using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WeltaTix.View.Icons;

namespace WeltaTix.Controls.Buttons.ToggleButtons.View
{
    /// <summary>
    /// Base for toggle buttons; Direction follows Enabled, choosing EnabledDirection or
    /// DisabledDirection.
    /// </summary>
    public abstract class BaseToggleButton : UserControl, INotifyPropertyChanged
    {
        public BaseToggleButton()
        {
            // Without a bound command, clicking flips Enabled; a bound Command replaces this
            // behaviour.
            _defaultCommand = new DefaultCommand(DefaultCommandExecute);
            Command = _defaultCommand;

        }

        private void Refresh()
        {
            // Called only from the Enabled change callback, so changing EnabledDirection or
            // DisabledDirection alone does not update Direction until Enabled changes.
            Direction = Enabled ? EnabledDirection : DisabledDirection;
            this.NotifyPropertyChanged("Direction");
        }


        public DirectionEnum Direction
        {
            get { return _direction; }
            set
            {
                _direction = value;
            }
        }

        public static readonly DependencyProperty EnabledProperty =
            DependencyProperty.Register("Enabled", typeof (bool), typeof (BaseToggleButton),
            new PropertyMetadata(true,
                EnabledPropertyChangedCallback));


        private static void EnabledPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BaseToggleButton dropDownMenuButtonView = (BaseToggleButton)d;
            dropDownMenuButtonView.Refresh();
        }


        public virtual bool Enabled
        {
            get { return (bool) GetValue(EnabledProperty); }
            set
            {
                SetValue(EnabledProperty, value);
                
            }
        }

        public bool IsLocked
        {
            get
            {
                // Locked means the current command refuses to run; no command means unlocked.
                return Command != null ? !Command.CanExecute(null) : false;
            }
        }

        public static readonly DependencyProperty EnabledDirectionProperty =
            DependencyProperty.Register("EnabledDirection", typeof (DirectionEnum), typeof (BaseToggleButton),
            new FrameworkPropertyMetadata(DirectionEnum.Up));

        public virtual DirectionEnum EnabledDirection
        {
            get { return (DirectionEnum) GetValue(EnabledDirectionProperty); }
            set
            {
                SetValue(EnabledDirectionProperty, value);
                
            }
        }

        public static readonly DependencyProperty DisabledDirectionProperty =
            DependencyProperty.Register("DisabledDirection", typeof (DirectionEnum), typeof (BaseToggleButton),
            new FrameworkPropertyMetadata(DirectionEnum.Down));


        public virtual DirectionEnum DisabledDirection
        {
            get { return (DirectionEnum) GetValue(DisabledDirectionProperty); }
            set { SetValue(DisabledDirectionProperty, value); }
        }

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof (ICommand), typeof (BaseToggleButton),
            new FrameworkPropertyMetadata(null));


        public virtual ICommand Command
        {
            get { return (ICommand) GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        private DefaultCommand _defaultCommand;

        private void DefaultCommandExecute()
        {
            Enabled = !Enabled;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyPropertyChanged([CallerMemberName] String propertyName = null)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        /// <summary>
        /// Initial Direction is derived from the registered defaults: Enabled is true, so this
        /// starts as Up.
        /// </summary>
        private DirectionEnum _direction = (bool) EnabledProperty.DefaultMetadata.DefaultValue
            ? (DirectionEnum) EnabledDirectionProperty.DefaultMetadata.DefaultValue
            : (DirectionEnum) DisabledDirectionProperty.DefaultMetadata.DefaultValue;
    }

    /// <summary>
    /// Minimal ICommand; a missing canExecute means always executable, and CanExecuteChanged is
    /// never raised.
    /// </summary>
    public class DefaultCommand : ICommand
    {
        private Action _commandExecute;
        private Func<bool> _commandCanExecute;

        public DefaultCommand(Action execute, Func<bool> canExecute = null)
        {
            this._commandExecute = execute;
            this._commandCanExecute = canExecute;
        }


        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null. </param>
        /// <returns>true if this command can be executed; otherwise, false.</returns>
        public bool CanExecute(object parameter)
        {
            if (_commandCanExecute != null) return _commandCanExecute();
            return true;
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command.  If the command does not require data to be passed, this object can be set to null. </param>
        public void Execute(object parameter)
        {
            if (_commandExecute != null) _commandExecute();
        }

        #region ICommand Members

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        #endregion
    }
}
