/*
 * Gives RescheduleTask, a BaseAction subclass, its own logging source, obtained for its type from
 * the shared logging helper.
 */
using CylaLia.ProcessForce.Scheduling.ScheduleManager;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.Actions.Impl
{
    partial class RescheduleTask : BaseAction
    {
        private LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(Actions.Impl.RescheduleTask));

    }
}
