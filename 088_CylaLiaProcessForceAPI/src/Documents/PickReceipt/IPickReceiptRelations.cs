/*
 * Describes a pick receipt child row that pairs a required-item line number with a picked-item
 * line number, recording which picked rows belong to which required row.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    public interface IPickReceiptRelations : IUDOChildBean, IEnumerable<IPickReceiptRelations> 
    {
        [AppEnginePropertyIgnore]
        new int DocEntry { get; }

        new int LineId { get; }

        new int VisOrder { get; }

        [AppEnginePropertyIgnore]
        new string Object { get; }

        [AppEnginePropertyIgnore]
        new int LogInst { get; }

        int U_ReqItemLineNo { get; set; }
        int U_PickItemLineNo { get; set; }

    }
}
