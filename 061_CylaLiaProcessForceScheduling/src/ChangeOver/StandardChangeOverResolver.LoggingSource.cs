/*
 * Supplies the internal StandardChangeOverResolver, which implements IStandardChangeOverResolver,
 * with a logging source taken from the shared logging helper for its type.
 */
using CylaLia.ProcessForce.Scheduling.Exceptions;
using CylaLia.ProcessForce.Scheduling.Informations;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.ChangeOver
{
    internal partial class StandardChangeOverResolver : IStandardChangeOverResolver
    {
        LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(ChangeOver.StandardChangeOverResolver));
    }


}
