/*
 * Describes one resource property line, a child record of a resource whose enumerable interface
 * lets a collection of such lines be walked in turn. Each line pairs a property code with a
 * condition, numeric values, a word code, remarks and a unit of measure. Key and display members
 * (Code, LineId, WordName, PropertyName and others) carry AppEnginePropertyIgnore, while the U_
 * members do not.
 */
using CylaLia.AppEngine.DataAnnotations;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_RSC1_CODE")]
    public interface IResourceProperties : IUDOChildBean, IEnumerable<IResourceProperties>
    {
        [AppEnginePropertyIgnore]
        string DS_PrpName { get; }

        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        string U_RscCode { get; }

        /// <summary>
        /// Właściwość
        /// </summary>
        string U_PrpCode { get; set; }

        /// <summary>
        /// Warunek
        /// </summary>
        ConditionType U_PrpConType { get; set; }

        /// <summary>
        /// The lower value; U_PrpConValueTo below is its second numeric value, and which of the two
        /// a given ConditionType uses is not decided in this interface.
        /// </summary>
        double U_PrpConValue { get; set; }

        double U_PrpConValueTo { get; set; }

        string U_WordCode { get; set; }

        [AppEnginePropertyIgnore]
        string WordName { get; set; }

        string U_Remarks { get; set; }

        string U_UnitOfMeasure { get; set; }

        [AppEnginePropertyIgnore]
        string PropertyName { get; set; }
    }
}
