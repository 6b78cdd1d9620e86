/*
 * Describes a resource property master record and its list of allowed words. IResourceProperty
 * holds the property code, name and remarks plus read-only system fields, and exposes its word
 * lines through Words. Each IResourcePropertyWords line names one word by U_WordCode and shows its
 * name and remarks read-only.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ResourceProperty
{
    [AppEngineUDOBean(Ignore = false, ObjectCode = "CT_PF_ResourceProp", ObjectType = "ResourceProperty", TableName = "@CT_PF_OPRR", UDOVersion = "UDO_10")]
    public interface IResourceProperty : IUDOBean, IDisposable
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        string U_RscPrpCode { get; set; }

        string U_RscPrpName { get; set; }

        string U_RscPrpRemarks { get; set; }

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


        /// <summary>
        /// Takes a property code and returns an int; what that number means is set by the
        /// implementing class.
        /// </summary>
        int GetByRscPrpCode(string code);

        /// <summary>
        /// Unlike the other members here, this child collection can be replaced as a whole through
        /// its setter.
        /// </summary>
        IResourcePropertyWords Words { get; set; }
    }

    [AppEngineUDOChildBean(ObjectCode = "CT_PF_PRR1")]
    public interface IResourcePropertyWords : IUDOChildBean, IEnumerable<IResourcePropertyWords>
    {
        [AppEnginePropertyIgnore]
        string Code { get; }
        [AppEnginePropertyIgnore]
        int LineId { get; }
        [AppEnginePropertyIgnore]
        string Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        /// <summary>
        /// Required on every word line; the key members above carry AppEnginePropertyIgnore and
        /// cannot be set.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_WordCode { get; set; }
        /// <summary>
        /// These two display fields have no setter and, unlike Code and LineId, no ignore
        /// attribute.
        /// </summary>
        string DS_WordName { get; }
        string DS_WordRemarks { get; }
    }
}
