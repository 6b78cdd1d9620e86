/*
 * Describes one resource check-list record, keyed by a settable Code. It links a resource,
 * operation, routing and property by string codes and a manufacturing order and routing lines by
 * integers. It also holds expected and current word and remark values, a measured value and a
 * checked flag.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;

namespace CylaLia.ProcessForce.API.Documents.ResourceCheckList
{
    [AppEngineUDOBean(Ignore = false, ObjectCode = "CT_PF_RscCheckList", ObjectType = "ResourceCheckList", TableName = "@CT_PF_ORCH")]
    public interface IResourceCheckList : IUDOBean, IDisposable
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }

        string U_RscCode { get; set; }

        string U_OprCode { get; set; }

        string U_RtgCode { get; set; }

        string U_PrpCode { get; set; }

        int U_MorEntry { get; set; }

        int U_RtgOprCode { get; set; }

        int U_RtopRscCode { get; set; }

        string U_WordCode { get; set; }

        string U_Remarks { get; set; }

        /// <summary>
        /// Sits beside U_WordCode and U_Remarks above, so one record can hold both the stored pair
        /// and a current pair for comparison.
        /// </summary>
        string U_CurrentWordCode { get; set; }

        string U_CurrentRemarks { get; set; }

        double U_Value { get; set; }

        YesNoType U_Checked { get; set; }

        int U_EmplID { get; set; }
    }
}
