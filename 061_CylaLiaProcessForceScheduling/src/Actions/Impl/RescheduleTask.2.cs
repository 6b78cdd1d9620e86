using CylaLia.ProcessForce.Scheduling.ScheduleManager;
using CylaLia.ProcessForce.Scheduling.Task;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.Actions.Impl
{
    public class RescheduleTask : BaseAction
    {
        private LoggingSource extreemeSource = Common.Logging.Logging.GetSource(typeof(Actions.Impl.RescheduleTask));


        public override void Action(Dictionary<string, object> inputParameters)
        {
            // The task entity is read from the "mo" key and the start date from "start".
            ITaskEntity entity = GenericCast<ITaskEntity>(inputParameters, "mo");
            DateTime start = GenericCast<DateTime>(inputParameters, "start");
            // Start is applied first, before the calculation with default options.
            CalculateFromStart(start);
            Calculate(entity, CalculationOptionFactory.GetDefaultCalcualtionOptions());
        }

    }
}
