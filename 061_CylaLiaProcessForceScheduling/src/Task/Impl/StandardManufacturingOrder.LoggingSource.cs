/*
 * Gives StandardManufacturingOrder, an IManufacturingOrderTask implementation, a logging source
 * obtained for its own type.
 */
using CylaLia.ProcessForce.Scheduling.Exceptions;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.Task.Impl
{
    /// <summary>
    /// Strandard Implementation of MotTask
    /// </summary>
    partial class StandardManufacturingOrder : IManufacturingOrderTask
    {
        LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(Task.Impl.StandardManufacturingOrder));
    }

  
}
