/*
 * Extends the partial TimeRegistryEntry class with a private step that hands the issue-materials
 * action straight to OpenIssueMaterialsWindow.
 */
using CylaLia.PDC.Data.Base;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using System;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using TimeTempRegEntry = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry.TimeTempRegEntry;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {

        #region INotifyProperty details

        #endregion INotifyProperty details

        /// <summary>
        /// Private, so only code inside TimeRegistryEntry can call it; it adds no checks or state
        /// changes of its own.
        /// </summary>
        private void ExecIssueMaterials()
        {
            OpenIssueMaterialsWindow();
        }
    }
}
