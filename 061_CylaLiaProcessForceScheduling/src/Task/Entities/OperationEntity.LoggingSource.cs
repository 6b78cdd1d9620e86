/*
 * Gives OperationEntity, the BaseEntity subclass that implements IOperationEntity, its own logging
 * source, taken from the shared logging helper for its type.
 */
using CylaLia.ProcessForce.Scheduling.Common.Locker;
using CylaLia.ProcessForce.Scheduling.Exceptions;
using CylaLia.ProcessForce.Scheduling.Settings;
using CylaLia.ProcessForce.Scheduling.Task.Realtions;
using CylaLia.ProcessForce.Scheduling.Task.Impl;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CylaLia.ProcessForce.Scheduling.Task.Entities
{

    /// <summary>
    /// Operation
    /// </summary>
    internal partial class OperationEntity : BaseEntity, IOperationEntity
    {
        private LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(CylaLia.ProcessForce.Scheduling.Task.Entities.OperationEntity));
    }
}
