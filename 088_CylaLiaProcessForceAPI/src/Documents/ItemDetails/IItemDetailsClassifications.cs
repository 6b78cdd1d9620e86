/*
 * Describes one classification row attached to an item details record. Each row is a child bean
 * enumerable over its own type and holds a classification code, a validity window, add and update
 * dates, and yes/no flags for which document kinds the classification applies to.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_IDT3_Code")]
    public interface IItemDetailsClassifications : IUDOChildBean, IEnumerable<IItemDetailsClassifications>
    {
        #region System Properties
        /// <summary>
        /// The system columns are excluded from binding here, so only the U_ fields and
        /// ClassificationName take part.
        /// </summary>
        [AppEnginePropertyIgnore]
        String Code { get; }
        [AppEnginePropertyIgnore]
        int LineId { get; }
        [AppEnginePropertyIgnore]
        String Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        #endregion

        #region User Defined Properties
        /// <summary>
        /// Priority 2 on the classification code matches the priority on the parent's U_ItemCode.
        /// </summary>
        [AppEngineProperty(Priority = 2)]
        String U_ClsCode { get; set; }
        DateTime U_FromDate { get; set; }
        DateTime U_ToDate { get; set; }
        DateTime U_AddDate { get; set; }
        DateTime U_UpdateDate { get; set; }
        /// <summary>
        /// These per-document flags are typed YesNoType here, whereas the group, phrase and text
        /// rows hold the same flags as plain strings.
        /// </summary>
        YesNoType U_ProdOrders { get; set; }
        YesNoType U_ShipDoc { get; set; }
        YesNoType U_PickLists { get; set; }
        YesNoType U_MSDS { get; set; }
        YesNoType U_PurOrders { get; set; }
        YesNoType U_Returns { get; set; }
        YesNoType U_Other { get; set; }
        /// <summary>
        /// ClassificationName has no U_ prefix and is not marked ignored, though it sits beside the
        /// stored fields.
        /// </summary>
        String ClassificationName { get; set; }
        #endregion
    }
}
