/*
 * Declares a pick receipt header. It has the same numbering and audit members as the pick order,
 * the same U_Date, U_Remarks, U_Employee, U_Ref2 and U_Status fields, and
 * GetCreatedDocumentReferences. Its collections are typed IPickReceiptRequiredItems,
 * IPickReceiptPickedItems and IPickReceiptBinAllocations. Unlike the pick order, the priorities
 * here sit on DocEntry and on the collections rather than on the U_ fields.
 */
using System;
using System.Collections.Generic;

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Actions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;


namespace CylaLia.ProcessForce.API.Documents.PickReceipt
{
    [AppEngineUDOBean( Ignore = false, ObjectType = "PickReceipt", ObjectCode = "CT_PF_PickReceipt", TableName = "@CT_PF_OPRE", ExcludedHttpMethods = "DELETE")]
    public interface IPickReceipt : IUDOBean
    {
        /// <summary>
        /// DocEntry has Priority 1 and the collections below have 2, 3 and 5; no member carries 4.
        /// </summary>
        [AppEngineProperty( Priority = 1, IsMasterKey = true)]
        int DocEntry { get; }
        int DocNum { get; }
        int Period { get; }
        int Instance { get; }
        int Series { get; set; }
        string Handwrtten { get; }
        string Canceled { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string Transfered { get; }
        string Status { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }
        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }
        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }
        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }
        [AppEnginePropertyIgnore]
        string DataSource { get; }

        DateTime U_Date { get; set; }
        string U_Remarks { get; set; }
        int U_Employee { get; set; }
        string U_Ref2 { get; set; }
        PickStatus U_Status { get; set; }
        List<DocRef> GetCreatedDocumentReferences();
        string DS_SeriesName { get; }
        string DS_UserCode { get; }
        string DS_UserName { get; }

        [AppEngineProperty( Priority = 2)]
        IPickReceiptRequiredItems RequiredItems { get; }

        [AppEngineProperty( Priority = 3)]
        IPickReceiptPickedItems PickedItems { get; }
        /// <summary>
        /// Relations is both marked Obsolete and ignored.
        /// </summary>
        [Obsolete]
        [AppEnginePropertyIgnore]
        IPickReceiptRelations Relations { get; }

        /// <summary>
        /// Unlike IPickOrder, whose BinAllocations is marked ignored, this collection carries
        /// Priority 5.
        /// </summary>
        [AppEngineProperty( Priority = 5)]
        IPickReceiptBinAllocations BinAllocations { get; }
    }
}
