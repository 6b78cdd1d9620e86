using System.ComponentModel;

namespace CylaLia.ServiceManager.TerminalLicensing
{
    /// <summary>
    /// Base of the objects the grids bind to: raises PropertyChanged for a named property.
    /// </summary>
    public abstract class BindableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
