/*
 * Declares the property rows of an additional batch details record, and the interface enumerates
 * further rows of its own type. Each row names a property code and a ConditionType, with a numeric
 * from/to pair, a word code, and actual numeric and word values.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_AdtBtch1")]
    public interface IAdditionalBatchDetailsProperties : CylaLia.ProcessForce.API.Core.IUDOChildBean, System.Collections.Generic.IEnumerable<IAdditionalBatchDetailsProperties>
    {
        #region Fields

        /// <summary>
        /// The four key columns are get-only and carry AppEnginePropertyIgnore, unlike the U_
        /// fields below.
        /// </summary>
        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        string U_PrpCode { get; set; }

        ConditionType U_Expression { get; set; }

        double U_RangeValueFrom { get; set; }

        double U_RangeValueTo { get; set; }

        string U_WordCode { get; set; }

        double U_ActualValue { get; set; }

        string U_ActualWordValue { get; set; }

        #endregion
    }
}
