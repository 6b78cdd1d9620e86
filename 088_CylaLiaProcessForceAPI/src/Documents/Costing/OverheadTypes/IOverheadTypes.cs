/*
 * Declares an overhead type master record with a get-only Code key and Name and a settable U_Type.
 */
using System;

using CylaLia.AppEngine.DataAnnotations;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Costing.OverheadTypes
{
    [AppEngineUDOBean(ObjectType = "CT_PF_OverheadType", TableName = "@CT_PF_OOHT", Ignore = false)]
    public interface IOverheadTypes : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }

        /// <summary>
        /// This OverheadType is found through the usings or the enclosing namespaces, because
        /// neither the ItemCosting nor the ResourceCosting namespace is imported here.
        /// </summary>
        OverheadType U_Type { get; set; }


    }
}
