/*
 * Describes one required-item row of a pick receipt, the top of its row hierarchy: picked-item
 * rows point back to it and bin allocation rows hang below those. Each row holds planned, picked
 * and receipted quantities, source and destination warehouses, distribution-rule, project and
 * account codes, and a reference to a base document line.
 */
using System.Collections;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_PRE1_Code")]
    public interface IPickReceiptRequiredItems : IUDOChildBean, IEnumerable<IPickReceiptRequiredItems> 
    {
        [AppEnginePropertyIgnore]
        new int DocEntry { get; }

        new int LineId { get; }

        new int VisOrder { get; }

        [AppEnginePropertyIgnore]
        new string Object { get; }

        [AppEnginePropertyIgnore]
        new int LogInst { get; }

        /// <summary>
        /// Marked obsolete, so any use raises compiler warnings; serial and batch data is also held
        /// on the picked-item rows.
        /// </summary>
        [System.Obsolete] IBatchNumbers BatchNumbers { get; }
        [System.Obsolete] ISerialNumbers SerialNumbers { get; }

        string U_DocType { get; set; }
        string U_BPCode { get; set; }
        string U_ItemCode { get; set; }
        double U_PlannedQty { get; set; }

        /// <summary>
        /// Has no setter and is flagged read-only for mapping, so it cannot be changed through this
        /// interface.
        /// </summary>
        [AppEnginePropertyReadOnly]
        double U_ReceiptedQty { get; }

        double U_PickedQty { get; set; }

        string U_SrcWhsCode { get; set; }
        string U_DstWhsCode { get; set; }

        string U_OcrCode { get; set; }
        string U_OcrCode2 { get; set; }
        string U_OcrCode3 { get; set; }
        string U_OcrCode4 { get; set; }
        string U_OcrCode5 { get; set; }

        string U_Project { get; set; }
        string U_AccCode { get; set; }

        string U_BaseType { get; set; }
        int U_BaseEntry { get; set; }
        int U_BaseLineNo { get; set; }
        string U_BaseRef { get; set; }
        int U_RefLine { get; set; }
        string U_RevisionCode { get; set; }
        double U_Price { get; set; }
        string U_Classification { get; set; }
        YesNoType U_HandAssigned { get; set; }
        string U_OprCode { get; }
        string U_SuppRef { get; set; }


        [AppEnginePropertyIgnore]
        string DS_OprName { get; }
        void CreateDefaultBinAllocation();

        System.Collections.Generic.List<int> GetPickedItemsLineNumbers(int requiredItemLineNumber,int docEntry);

    }
}
