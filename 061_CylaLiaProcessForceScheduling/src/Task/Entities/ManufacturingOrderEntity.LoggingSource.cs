/*
 * Gives ManufacturingOrderEntity, the BaseEntity subclass implementing IManufacturingEntity, a
 * logging source obtained for its own type from the shared logging helper.
 */
using CylaLia.ProcessForce.Scheduling.Task.Realtions;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CylaLia.ProcessForce.Scheduling.Task.Entities
{
    /// <summary>
    /// Manufacturing Order Entity, it´s a Base Entity Extension 
    /// </summary>
    internal partial class ManufacturingOrderEntity : BaseEntity, IManufacturingEntity
    {

        private PostSharp.Patterns.Diagnostics.LoggingSource detailedSource = Common.Logging.Logging.GetSource(typeof(Entities.ManufacturingOrderEntity));
    }


}
