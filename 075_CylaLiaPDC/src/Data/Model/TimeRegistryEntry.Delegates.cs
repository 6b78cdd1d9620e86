/*
 * Declares two nested callback signatures on the partial TimeRegistryEntry class, each passing a
 * success flag plus either a DateTime or a DownTimeStartAction.
 */
using System;
using System.ComponentModel;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        public delegate void AcomplishTaskDelegate(bool sucess, DateTime date);

        /// <summary>
        /// Being nested, it is named TimeRegistryEntry.DownTimeStartDecisionDelegate outside this
        /// class.
        /// </summary>
        public delegate void DownTimeStartDecisionDelegate(bool sucess, DownTimeStartAction actionType);
    }
}
