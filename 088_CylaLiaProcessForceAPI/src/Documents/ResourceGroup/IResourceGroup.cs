/*
 * Describes a resource group master record keyed by a read-only Code. Its only editable fields are
 * the group code and name. The remaining system fields can only be read, and the creation and
 * update timestamps are excluded by AppEnginePropertyIgnore.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ResourceGroup
{
    [AppEngineUDOBean(Ignore = false, ObjectCode = "CT_PF_ResourceGroup", ObjectType = "ResourceGroup", TableName = "@CT_PF_ORGR", UDOVersion = "UDO_10")]
    public interface IResourceGroup : IUDOBean, IDisposable
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }
        
        /// <summary>
        /// The only member in this interface marked Required; Code has no setter, so the group code
        /// is the field a caller must fill.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_RscGrpCode { get; set; }

        string U_RscGrpName { get; set; }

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
    }
}
