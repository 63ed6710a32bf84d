/*
 * Base view model for dialog windows, tied to a window through Register. Once registered, each
 * property change makes WPF re-query command CanExecute on the window's dispatcher. Close raises
 * CloseEvent, whose handler closes the window on that same dispatcher. Register must come before
 * Close or before any property change that should matter, since both handlers use MyWindow.
 */
using System;
using System.Windows;
using System.Windows.Input;
using IXNEREN.Share;

namespace IXNEREN.Controls
{
    public class VM_BaseForm : VM_Base
    {
        public VM_BaseForm()
        {
        }

        public bool IsClosed
        {
            get { return _IsClosed; }
            set
            {
                _IsClosed = value;
                DoPropertyChanged("IsClosed");
            }
        }
        private bool _IsClosed;

        public event EventHandler CloseEvent;

        public void Close()
        {
            // Before Register nothing is subscribed, so Close then does nothing.
            if (CloseEvent != null)
                CloseEvent(this, null);
        }

        public void Register(Window w)
        {
            MyWindow = w;
            // Makes the application's main window the owner, so the dialog stays above it.
            MyWindow.Owner = Application.Current.MainWindow;
            MyWindow.Loaded += MyWindow_Loaded;
            this.PropertyChanged += VM_PropertyChanged;
            CloseEvent += VM_CloseEvent;
        }

        protected Window MyWindow
        {
            get { return _MyWindow; }
            set
            {
                _MyWindow = value;
                DoPropertyChanged("MyWindow");
            }
        }

        private Window _MyWindow;

        protected virtual void MyWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }

        protected virtual void VM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            MyWindow.Dispatcher.Invoke(new Action(() =>
            {
                CommandManager.InvalidateRequerySuggested();
            }));
        }

        protected virtual void VM_CloseEvent(object sender, EventArgs e)
        {
            MyWindow.Dispatcher.Invoke(new Action(() =>
            {
                this.MyWindow.Close();
            }));
        }
    }
}
