using System.Collections.Generic;

namespace CylaLia.ProcessForce.Scheduling.Resources.Assignments
{
    /// <summary>
    /// The assignments booked on one resource.
    /// </summary>
    internal interface IAssignments : IEnumerable<IAssignment>
    {
    }
}
