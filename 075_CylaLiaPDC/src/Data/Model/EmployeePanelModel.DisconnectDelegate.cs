/*
 * Adds to the partial EmployeePanelModel class a nested delegate type for event handlers.
 */
using System;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    public partial class EmployeePanelModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Same shape as EventHandler, so methods taking (object, EventArgs) fit it.
        /// </summary>
        public delegate void EmployeeeDisconnectEventHandler(object o, EventArgs e);
    }
}
