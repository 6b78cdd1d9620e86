/*
 * Describes one bin allocation row of a pick receipt, a child collection nested under picked-item
 * rows; each row ties a quantity to a bin entry and links back to its parent through
 * U_SnAndBnLine.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_PRE4_Code", Parent = nameof(IPickReceiptPickedItems))]
    public interface IPickReceiptBinAllocations : IUDOChildBean, IEnumerable<IPickReceiptBinAllocations>
    {
        [AppEnginePropertyIgnore]
        new int DocEntry { get; }

        [AppEnginePropertyIgnore]
        new int LineId { get; }

        new int VisOrder { get; }

        [AppEnginePropertyIgnore]
        new string Object { get; }

        [AppEnginePropertyIgnore]
        new int LogInst { get; }

        [AppEngineProperty(Priority = 1, ParentKey = "U_LineNum")]
        int U_SnAndBnLine { get; set; }

        int U_BinAbsEntry { get; set; }
        double U_Quantity { get; set; }


        /// <summary>
        /// Getter only and no U_ prefix, so it is read here but never assigned through this
        /// interface.
        /// </summary>
        string BinCode { get; }
    }
}
