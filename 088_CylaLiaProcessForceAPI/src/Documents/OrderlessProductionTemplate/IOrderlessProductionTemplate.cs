/*
 * Declares a template for orderless production lines. The header is keyed by a settable string
 * Code and carries Name, remarks and a date. Its Lines member is both one line and an enumerable
 * of lines. The template lines hold item, revision, routing, item type, BOM and base-line fields,
 * but no warehouse, quantity or price, which only the production document lines carry.
 */
using System;
using System.Collections.Generic;

using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OrderlessProductionTemplate
{
    [AppEngineUDOBean( Ignore = false, ObjectType = "OrderlessProductionTemplate", ObjectCode = "CT_PF_OlProdTepl", TableName = "@CT_PF_OPRT", UDOVersion = "UDO_10")]
    public interface IOrderlessProductionTemplate : IUDOBean
    {
        /// <summary>
        /// Unlike the production document, whose key is a get-only int DocEntry, this key is a
        /// string Code with a setter, so it can be assigned through the interface.
        /// </summary>
        [AppEngineProperty( IsMasterKey = true)]
        string Code { get; set; }
        string Name { get; set; }
        int DocEntry { get; }
        string Canceled { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string Transfered { get; }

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
        DateTime U_Date { get; set; }
        IOrderlessProductionTemplateLines Lines { get; }
    }

    [AppEngineUDOChildBean( ObjectCode = "CT_PF_OlProdTepl")]
    public interface IOrderlessProductionTemplateLines : IUDOChildBean, IEnumerable<IOrderlessProductionTemplateLines>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }
        int LineId { get; }
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }

        string U_ItemCode { get; set; }
        string U_RevCode { get; set; }
        string U_RtgCode { get; set; }
        string U_ItemType { get; set; }
        string U_BomCode { get; set; }
        int U_BaseLine { get; set; }
    }
}
