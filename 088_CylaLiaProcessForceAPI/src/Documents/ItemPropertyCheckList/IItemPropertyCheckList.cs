/*
 * Declares a check list record mapped to @CT_PF_OICH. Every member here has a setter, including
 * the master key Code.
 */
using CylaLia.ProcessForce.API.Core;

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemPropertyCheckList
{
    /// <summary>
    /// Unlike the neighbouring item beans, this attribute sets no UDOVersion.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "ItemPropertyCheckList", ObjectCode = "CT_PF_IPRCheckList", TableName = "@CT_PF_OICH")]
    public interface IItemPropertyCheckList : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }

        string U_OprCode { get; set; }

        string U_RscCode { get; set; }

        string U_PrpCode { get; set; }

        int U_MorEntry { get; set; }

        int U_RscLine { get; set; }

        string U_WordCode { get; set; }

        string U_Remarks { get; set; }

        /// <summary>
        /// The Current word code and remarks are separate settable fields beside U_WordCode and
        /// U_Remarks, so the two pairs can hold different values at the same time.
        /// </summary>
        string U_CurrentWordCode { get; set; }

        string U_CurrentRemarks { get; set; }

        double U_Value { get; set; }

        /// <summary>
        /// U_Checked uses the YesNoType enum rather than a string.
        /// </summary>
        YesNoType U_Checked { get; set; }
        int U_EmplID { get; set; }
    }
}
