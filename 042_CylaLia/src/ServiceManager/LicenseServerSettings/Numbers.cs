/*
 * Holds two licence counts, total and available, for binding. Each setter raises PropertyChanged,
 * even when the value does not change.
 */
using System;
using System.ComponentModel;

namespace CylaLia.ServiceManager.LicenseServerSettings
{
    public class Numbers : INotifyPropertyChanged
    {       
        public event PropertyChangedEventHandler PropertyChanged ;

        private void OnPropertyChanged(string propertyName)
        {

            // With no subscribers the event is null and nothing is raised.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

        }
        private Int32 noOfLic;

        public Int32 NoOfLic
        {
            get { return noOfLic; }
            set { noOfLic = value; OnPropertyChanged("NoOfLic"); }
        }
        private Int32 noOfAvaLic;

        public Int32 NoOfAvaLic
        {
            get { return noOfAvaLic; }
            set { noOfAvaLic = value; OnPropertyChanged("NoOfAvaLic"); }
        }
     
    }
}
