using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Scheduling.Gantt
{
    /// <summary>
    /// Extended task information of a resource: the warning text and the planning-information
    /// entries.
    /// </summary>
    public class ExctendedInformations
    {
        public string Warning { get; set; }
        public List<AdditionalTaskDataElem> AdditionalTaskData { get; set; }

        public ExctendedInformations(string warning, List<AdditionalTaskDataElem> additionalTaskData)
        {
            Warning = warning;
            AdditionalTaskData = additionalTaskData;
        }
    }
}
