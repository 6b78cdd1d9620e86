/*
 * Supplies a bindable view model that declares no properties and can only raise PropertyChanged
 * for a property name it is given.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CylaLia.LabelPrinting.Manager.ServerInfo.ViewModels
{

    public class ResultViewModel: INotifyPropertyChanged
    {
        public void NotifyPropertyChanged(string info)
        {
            // When no handler is subscribed, the event is not raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ResultViewModel()
        {

        }
    }
}
