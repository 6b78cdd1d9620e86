/*
 * Declares two nested callback delegate types for the partial TimeRegistryEntry class, each
 * pairing a success flag with one result value.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using System;
using System.Windows;
using System.Windows.Threading;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        /// <summary>
        /// Callers pass a success flag plus a DateTime.
        /// </summary>
        public delegate void AcomplishTaskDelegate(bool sucess, DateTime date);

        /// <summary>
        /// Same shape, but the second argument is a DownTimeStartAction.
        /// </summary>
        public delegate void DownTimeStartDecisionDelegate(bool sucess, DownTimeStartAction actionType);
    }
}
