/*
 * Declares two child-row interfaces of a test protocol, each bound to its own child object code:
 * resource lines with a resource code, a validity window, a quantity and a warehouse, and quality
 * plan lines with an active flag, a use-for rule, and business partner quality code and rating
 * bounds. Each interface also enumerates over its own type, so one instance is both a row and the
 * way to walk the rows. The DS_ members carry AppEnginePropertyIgnore and are all strings, dates
 * included.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    #region TestProtocolPropertiesChild
    /// <summary>
    /// On resource lines only Code is marked ignored among the system columns; LineId, Object and
    /// LogInst are not, unlike on the quality plan lines below.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_TCL3_CODE")]
    public interface ITestProtocolResources : IUDOChildBean, IEnumerable<ITestProtocolResources>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        int LineId { get; }

        string Object { get; }

        int LogInst { get; }

        string U_RscCode { get; set; }

        DateTime U_ValidFrom { get; set; }

        DateTime U_ValidTo { get; set; }

        double U_Quantity { get; set; }

        string U_Remarks { get; set; }

        string U_WhsCode { get; set; }

        [AppEnginePropertyIgnore]
        string DS_ResourceName { get; set; }

        [AppEnginePropertyIgnore]
        string DS_ResourceUnitOfMeasure { get; set; }

        [AppEnginePropertyIgnore]
        string DS_CreateDate { get; set; }

        [AppEnginePropertyIgnore]
        string DS_UpdateDate { get; set; }
    }

    #endregion TestProtocolPropertiesChild

    #region TestProtocolQualityPlansChild
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_TCL10_CODE")]
    public interface ITestProtocolQualityPlans : IUDOChildBean, IEnumerable<ITestProtocolQualityPlans>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        string U_QualityPlanCode { get; set; }

        YesNoType U_Active { get; set; }

        FrequencyRuleUseFor U_UseFor { get; set; }

        /// <summary>
        /// The quality code bounds are strings while the rating bounds below are ints; each pair is
        /// a From and To value.
        /// </summary>
        string U_BPQualCodeFrom { get; set; }

        string U_BPQualCodeTo { get; set; }

        int U_BPQualRatingFrom { get; set; }

        int U_BPQualRatingTo { get; set; }

        string U_Remarks { get; set; }

        [AppEnginePropertyIgnore]
        string DS_QualityPlanName { get; set; }
    }
    #endregion
}
