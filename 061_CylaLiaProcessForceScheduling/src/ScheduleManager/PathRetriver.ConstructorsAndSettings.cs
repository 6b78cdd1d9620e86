/*
 * Holds the construction and settings part of PathRetriver, which implements IPathRetriver. One
 * constructor stores the scheduling settings, the other leaves them null, and Settings exposes
 * whichever value was stored.
 */
using CylaLia.ProcessForce.Scheduling.Exceptions;
using CylaLia.ProcessForce.Scheduling.Resources;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.Scheduling.Task.Realtions;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Diagnostics.Custom;
using CylaLia.ProcessForce.Scheduling.Informations;

namespace CylaLia.ProcessForce.Scheduling.ScheduleManager
{
    internal partial class PathRetriver : IPathRetriver
    {
        private LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(ScheduleManager.PathRetriver));

        /// <summary>
        /// The part and its callers build a PathRetriver without settings; Settings is then null.
        /// </summary>
        public PathRetriver()
        {
        }

        /// <param name="settings">Settings</param>
        public PathRetriver(ISchuedulingSettings settings)
        {
            // Stored as given, so passing null gives the same null Settings as the parameterless
            // constructor.
            this._settings = settings;

        }

        public ISchuedulingSettings Settings => _settings;

        /// <summary>
        /// Backing field for Settings; it starts null and only the settings constructor assigns it.
        /// </summary>
        private ISchuedulingSettings _settings = null;   
    }
}
