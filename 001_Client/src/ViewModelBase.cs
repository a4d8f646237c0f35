/*
 * Base class raising PropertyChanged for view models and flagging that a change was notified.
 */
using System.ComponentModel;

namespace Client
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                // Set only when a handler is attached; nothing here resets it.
                IsPropertyChanged = true;
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public bool IsPropertyChanged = false;
    }
}
