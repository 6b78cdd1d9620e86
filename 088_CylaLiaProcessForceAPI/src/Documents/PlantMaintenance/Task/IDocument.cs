/*
 * Declares a document reference line holding a type, an id and a date, enumerable over its own
 * type. Like IAttachment, it carries no AppEngine attributes on its identity members.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Task
{
    public interface IDocument: IUDOChildBean, IEnumerable<IDocument>
    {
        string Code { get; }
        int LineId { get; }
        string Object { get; }
        int LogInst { get; }

        string U_DocumentType { get; set; }
        string U_DocumentId { get; set; }
        DateTime U_DocumentDate { get; set; }
      

    }
}
