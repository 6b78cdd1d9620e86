using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationProperty
{
    /// <summary>
    /// Operation property master data (CT_PF_OPRO); Words lists the dictionary words allowed as
    /// its values.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectCode = "CT_PF_OperationProp", ObjectType = "OperationProperty", TableName = "@CT_PF_OPRO", UDOVersion = "UDO_10")]
    public interface IOperationProperty : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }
        string Name { get; }
        int DocEntry { get; }
        string Object { get; }
        int LogInst { get; }
        int UserSign { get; }
        string U_OprPrpCode { get; set; }
        string U_OprPrpName { get; set; }
        string U_OprPrpRemarks { get; set; }

        /// <summary>
        /// Loads the record whose U_OprPrpCode equals propertyCode; 0 when it was found.
        /// </summary>
        int GetByOprPrpCode(string propertyCode);

        IOperationPropertyWords Words { get; set; }
    }

    /// <summary>
    /// One allowed word per row (CT_PF_PRO1).
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_PRO1")]
    public interface IOperationPropertyWords : IUDOChildBean, IEnumerable<IOperationPropertyWords>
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
