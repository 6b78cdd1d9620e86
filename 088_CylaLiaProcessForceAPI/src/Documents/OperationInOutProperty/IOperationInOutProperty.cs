using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationInOutProperty
{
    /// <summary>
    /// Input/output property master data (CT_PF_OIOP); Words lists the dictionary words allowed as
    /// its values.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectCode = "CT_PF_OIOP_CODE", ObjectType = "InOutProperty", TableName = "@CT_PF_OIOP", UDOVersion = "UDO_10")]
    public interface IOperationInOutProperty : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }
        string Name { get; }
        int DocEntry { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string U_PrpCode { get; set; }
        string U_PrpName { get; set; }
        string U_Remarks { get; set; }

        /// <summary>
        /// Loads the record whose U_PrpCode equals propertyCode; 0 when it was found.
        /// </summary>
        int GetByOprPrpCode(string propertyCode);

        IOperationInOutPropertyWords Words { get; set; }
    }

    /// <summary>
    /// One allowed word per row (CT_PF_IOP1).
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_IOP1")]
    public interface IOperationInOutPropertyWords : IUDOChildBean, IEnumerable<IOperationInOutPropertyWords>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }
        [AppEnginePropertyIgnore]
        int LineId { get; }
        [AppEnginePropertyIgnore]
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        string U_WordCode { get; set; }
        string DS_WordName { get; }
        string DS_WordRemarks { get; }
    }
}
