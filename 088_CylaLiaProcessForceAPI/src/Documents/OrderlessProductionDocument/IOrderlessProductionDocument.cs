/*
 * Declares the header and line interfaces of a production record handled through the UDO bean
 * layer. The header holds document numbering, status and audit members, the user fields U_Remarks,
 * U_TemplateCode, U_PostingDate, U_Date and U_Shift, and a Lines member. The header attribute
 * names @CT_PF_OPRD as its table and lists DELETE under ExcludedHttpMethods. The numbering and
 * audit members are get-only, so through these interfaces callers can assign only Series, the U_
 * header fields and the line fields that have setters.
 */
using System;
using System.Collections.Generic;

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OrderlessProductionDocument
{
    [AppEngineUDOBean( Ignore = false, ObjectType = "OrderlessProduction", ObjectCode = "CT_PF_OlProdTepl", TableName = "@CT_PF_OPRD", ExcludedHttpMethods = "DELETE")]
    public interface IOrderlessProductionDocument : IUDOBean
    {
        /// <summary>
        /// Marked as the master key, but it has no setter in this interface, so callers of the
        /// interface cannot assign it.
        /// </summary>
        [AppEngineProperty( IsMasterKey = true)]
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
        string U_Remarks { get; set; }
        string U_TemplateCode { get; set; }
        DateTime U_PostingDate { get; set; }
        DateTime U_Date { get; set; }
        string U_Shift { get; set; }
        /// <summary>
        /// Enumerating Lines yields values of the same IOrderlessProductionDocumentLines type,
        /// because that interface also implements IEnumerable of itself.
        /// </summary>
        IOrderlessProductionDocumentLines Lines { get; }
        
    }

    [AppEngineUDOChildBean(ObjectCode = "CT_PF_OlProdTepl")]
    public interface IOrderlessProductionDocumentLines : IUDOChildBean, IEnumerable<IOrderlessProductionDocumentLines>
    {
        [AppEnginePropertyIgnore]
        int DocEntry { get; }
        int LineId { get; }
        int VisOrder { get; }
        [AppEnginePropertyIgnore]
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }

        string U_ItemCode { get; set; }
        string U_RevCode { get; set; }
        string U_WhsCode { get; set; }
        double U_Qty { get; set; }
        string U_RtgCode { get; set; }
        string U_ItemType { get; set; }
        string U_BomCode { get; set; }
        string U_Classification { get; set; }
        double U_Price { get; set; }
        /// <summary>
        /// U_DocEntry, U_DocNum and U_MorLine are get-only, and they are separate from the line's
        /// own DocEntry, which is marked ignored.
        /// </summary>
        int U_DocEntry { get; }
        int U_DocNum { get; }
        int U_MorLine { get; }
        int U_BaseLine { get; set; }
        string Branch { get; }
    }

}
