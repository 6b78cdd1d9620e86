/*
 * Declares the preferred vendors document for an item, bound to table @CT_PF_OPVR under object
 * code CT_PF_PVR1. Vendor rows sit in the Rows child collection. A flag switches on the rule that
 * period percentages total 100, and methods set or read the default vendor and report the
 * remaining percentage.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails.PreferredVendors
{
    [AppEngineUDOBean(Ignore = false
                    , ObjectType = "PreferredVendors"
                    , ObjectCode = "CT_PF_PVR1"
                    , TableName = "@CT_PF_OPVR"
                    , UDOVersion = "UDO_10")]
    public interface IPreferredVendors : IUDOBean
    {
        #region System Properties
        [AppEngineProperty(IsMasterKey = true)]
        String Code { get; }
        String Name { get; }
        int DocEntry { get; }
        String Canceled { get; }
        String Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        String Transfered { get; }
        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }
        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }
        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }
        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }
        [AppEnginePropertyIgnore]
        String DataSource { get; }
        #endregion

        #region User Defined Properties
        /// <summary>
        /// Both version fields are marked AppEnginePropertyReadOnly even though they declare
        /// setters.
        /// </summary>
        [AppEnginePropertyReadOnly]
        String U_PFVersion { get; set; }
        [AppEnginePropertyReadOnly]
        String U_PFDBVersion { get; set; }
        /// <summary>
        /// The header holds an item code, and each row in Rows holds its own U_ItemCode as well.
        /// </summary>
        String U_ItemCode { get; set; }
        #endregion

        #region Children
        /// <summary>
        /// Rows is settable, so the whole row collection can be replaced.
        /// </summary>
        IPreferredVendorsRows Rows { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// true - sum of percentage periods must be equal to 100
        /// </summary>
        bool ValidatePeriodsPercentage { set; get; }
        #endregion

        #region Functions
        /// <summary>
        /// Picks the default vendor by row number; the overload below picks it by vendor code.
        /// </summary>
        void SetDefaultVendor(int rowNo);

        void SetDefaultVendor(String vendorCode);

        /// <summary>
        /// Returns the code of the vendor chosen as default, as a string.
        /// </summary>
        String GetDefaultVendorCode();

        /// <summary>
        /// Rows carry a U_Percentage per period. For instance, rows at 60 and 30 total 90, which
        /// breaks the sum-to-100 rule when ValidatePeriodsPercentage is true.
        /// </summary>
        double GetRemainingPercentage();
        #endregion
    }
}
