/*
 * Gives StandardOperationTask, which implements IOperationTask, a logging source obtained for its
 * own type.
 */
using CylaLia.ProcessForce.Scheduling.Task.Realtions;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.Scheduling.Task.Impl
{

    partial class StandardOperationTask : IOperationTask
    {
        LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(Task.Impl.StandardOperationTask));
    }



}
