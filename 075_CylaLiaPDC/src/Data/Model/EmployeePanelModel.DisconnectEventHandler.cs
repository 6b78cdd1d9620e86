/*
 * Declares a nested delegate type for disconnect callbacks inside the partial EmployeePanelModel.
 */
using System;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    public partial class EmployeePanelModel : INotifyPropertyChanged
    {
        #region Inner Types
        /// <summary>
        /// Same shape as EventHandler: a sender object plus EventArgs.
        /// </summary>
        public delegate void EmployeeeDisconnectEventHandler(object o, EventArgs e);
        #endregion
    }
}
