using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    /// <summary>
    /// Template attachment rows, keyed by Code and LineId. This type carries no mapping attributes.
    /// </summary>
    public interface IAttachment : IUDOChildBean, IEnumerable<IAttachment>
    {
        /// <summary>
        /// Code plays the role DocEntry plays on document lines.
        /// </summary>
        string Code { get; }
        int LineId { get; }
        string Object { get; }
        int LogInst { get; }


        /// <summary>
        /// User-defined field  U_Path
        /// </summary>
        string U_Path { get; set; }

        /// <summary>
        /// User-defined field  U_FileName
        /// </summary>
        string U_FileName { get; set; }

        /// <summary>
        /// User-defined field  U_AttDate
        /// </summary>
        DateTime U_AttDate { get; set; }
    }
}
