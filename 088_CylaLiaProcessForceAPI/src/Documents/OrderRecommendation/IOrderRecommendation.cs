using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OrderRecommendation
{
    /// <summary>
    /// Order recommendation master data (CT_PF_ORCM): a customer and the number of its order
    /// recommendation document.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectCode = "CT_PF_OrdRcm", ObjectType = "OrderRecommendation", TableName = "@CT_PF_ORCM", UDOVersion = "UDO_10")]
    public interface IOrderRecommendation : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }
        string Name { get; }
        int DocEntry { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string U_PFVersion { get; set; }
        string U_PFDBVersion { get; set; }
        int U_OrdRcmDocNo { get; set; }
        string U_CardCode { get; set; }
    }
}
