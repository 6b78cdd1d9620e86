/*
 * Declares a revision lookup bean bound to table @CT_PF_OREV, with item code, revision code and
 * description fields.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails.RevisionsHelper
{
    /// <summary>
    /// Ignore is true here, unlike every other bean attribute shown.
    /// </summary>
    [AppEngineUDOBean(Ignore = true
                    , ObjectType = "ItemRevisions"
                    , TableName = "@CT_PF_OREV"
                    , ObjectCode = "CT_PF_ItemRevisions")]
    public interface IItemRevisions : IUDOBean
    {
        #region System Properties
        /// <summary>
        /// Only Code is excluded from binding; the three U_ fields stay bound and writable.
        /// </summary>
        [AppEnginePropertyIgnore]
        String Code { get; }
        String U_ItemCode { get; set; }
        String U_Code { get; set; }
        String U_Description { get; set; }
        #endregion
    }
}
