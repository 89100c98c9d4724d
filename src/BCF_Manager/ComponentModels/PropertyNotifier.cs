/*
 * Relays change notifications from a BCFMCore BindableModel to WPF's INotifyPropertyChanged. The
 * constructor wraps OnModelPropertyChanged in a callback object, registers it with the model and
 * captures the dispatcher of the constructing thread. Each property name the model reports is then
 * raised as PropertyChanged on that dispatcher.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using BCFMCore;

namespace BCF_Manager.ComponentModels
{
    internal class PropertyNotifier : INotifyPropertyChanged
    {
        private readonly BindableModel _model;

        /// <summary>
        /// Kept in a field so the notifier holds a reference to the callback it registered with the
        /// model.
        /// </summary>
        private readonly DNETPropertyChangedCallback _callback;

        private readonly Dispatcher _dispatcher;

        public event PropertyChangedEventHandler PropertyChanged;

        public PropertyNotifier(BindableModel model)
        {
            DNETPropertyChangedCallback callback = new DNETPropertyChangedCallback(new PropertyUpdated(OnModelPropertyChanged));
            _callback = callback;
            _model = model;
            _model.Bind((PropertyChangedCallback) callback);
            // CurrentDispatcher returns the dispatcher of the calling thread, creating one if
            // needed, so constructing off the UI thread would route every event to that other
            // thread.
            _dispatcher = Dispatcher.CurrentDispatcher;
        }

        protected virtual void OnModelPropertyChanged(PropertyChangedArgs args)
        {
            this.OnPropertyChanged((string) args.PropertyChanged);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Invoke is synchronous: the calling thread blocks until all PropertyChanged handlers
            // have run on the captured dispatcher.
            _dispatcher.Invoke(new Action(() =>
            {
                PropertyChangedEventHandler propertyChanged = PropertyChanged;
                if (propertyChanged != null)
                {
                    propertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }), DispatcherPriority.Normal);
        }
    }
}
