/*
 * Declares an attachment line, enumerable over its own type. Unlike most line interfaces here, it
 * has no AppEngine attributes, so its identity members carry no ignore mark.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task
{
    public interface IAttachment: IUDOChildBean,IEnumerable<IAttachment>
    {
        string Code { get; }
        int LineId { get; }
        string Object { get; }
        int LogInst { get; }

        string U_FullPath { get; set; }
        string U_Path { get; set; }

        string U_FileName { get; set; }

        DateTime U_AttDate { get; set; }

    }
}
