/*
 * Holds a notification text and a command that closes the window it is given; neither the text nor
 * the command raises change notifications.
 */
using CylaLia.PDC.Data.Base;
using MahApps.Metro.Controls;
using System.Windows;

namespace CylaLia.PDC.Data.Model
{
    public class NottificationModel
    {
        public NottificationModel(string nottification)
        {
            Nottification = nottification;
            CloseWindowCommand = new BaseCommand(CloseWindow);
        }
        private string _nottification;
        public string Nottification { get => _nottification; set => _nottification = value; }
        public BaseCommand CloseWindowCommand { get; private set; }

        private void CloseWindow(object param)
        {
            // Only a MetroWindow parameter is closed; null or any other object is ignored.
            if(param != null && param is MetroWindow)
            {
                ((param as MetroWindow) as Window).Close();
            }
        }
    }
}
