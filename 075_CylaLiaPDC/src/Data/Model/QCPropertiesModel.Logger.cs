/*
 * Gives the QC properties model, which raises property-change notifications, a shared NLog logger
 * field.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.PDC.Data.Base;
using NLog;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace CylaLia.PDC.Data.Model
{
    internal partial class QCPropertiesModel : INotifyPropertyChanged
    {

        #region QCPropertiesEvents
        /// <summary>
        /// Being static, one logger is shared by every instance of the model instead of each object
        /// holding its own.
        /// </summary>
        private static Logger logger;
        #endregion

        #region Constructor
        #endregion
        #region QCProperiestDataInteraction

        #endregion
    }
}
