/*
 * Declares a time and quantity registration record. Its master key Code is an int, not a string as
 * in most beans here, and the record links to both a base document line and a source document
 * line.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Production_Planing.Manufacturing_Order.TimeQuantityRegistration
{
    /// <summary>
    /// Lists DELETE and PUT as excluded HTTP methods; code that needs to update or delete
    /// registrations over HTTP would have to change this list.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, 
        ObjectType = "TimeQuantityRegistration", 
        TableName = "@CT_PF_OTQY", 
        ObjectCode = "CT_PF_QtyReg",
        ExcludedHttpMethods = "DELETE,PUT")]
    public interface ITimeQuantityRegistration : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        int Code { get; set; }

        string Name { get; set; }

        string U_PFDBVersion { get; set; }

        string U_PFVersion { get; set; }

        double U_Quantity { get; set; }

        /// <summary>
        /// U_BaseEntry with U_BaseLine, and U_SourceEntry with U_SourceLine, each form an entry and
        /// line pair.
        /// </summary>
        int U_BaseEntry { get; set; }

        int U_BaseLine { get; set; }

        string U_Type { get; set; }

        string U_ReasonCode { get; set; }

        string U_ReasonType { get; set; }

        string U_SourceType { get; set; }

        int U_SourceEntry { get; set; }

        int U_SourceLine { get; set; }

        int U_EmpID { get; set; }

        string U_Remarks { get; set; }

        string U_TileCode { get; set; }

        string U_BrowseBy { get; set; }

    }
}
