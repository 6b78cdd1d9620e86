/*
 * Declares one account row of a resource accounting record, a UDO child bean with object code
 * CT_PF_RAC1. It enumerates its own type, so one instance stands for the row collection and each
 * enumerated item is a row. Besides a title and WIP fields, it holds account strings for each time
 * type.
 */
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    [AppEngineUDOChildBean(
        ObjectCode = "CT_PF_RAC1")]

    public interface IResourcesAccountingAccounts : IUDOChildBean, IEnumerable<IResourcesAccountingAccounts>
    {
        /// <summary>
        /// Code, Object and LogInst are ignored by property mapping and are read-only. LineId is
        /// also read-only but has no ignore attribute.
        /// </summary>
        [AppEnginePropertyIgnore()]
        string Code { get; }
        int LineId { get; }
        [AppEnginePropertyIgnore()]
        string Object { get; }
        [AppEnginePropertyIgnore()]
        int LogInst { get; }
        string U_Title { get; set; }

        /// <summary>
        /// Queue, Setup, Run and Stock each get six account strings, for 24 in all, using the
        /// ResourceTimeType members other than Unknown. The suffixes repeat in the same pattern for
        /// every time type, so a new account kind means adding four properties.
        /// </summary>
        string U_QueueTA { get; set; }
        string U_QueueTFOA { get; set; }
        string U_QueueTVOA { get; set; }
        string U_SetupTA { get; set; }
        string U_SetupTFOA { get; set; }
        string U_SetupTVOA { get; set; }
        string U_RunTA { get; set; }
        string U_RunTFOA { get; set; }
        string U_RunTVOA { get; set; }
        string U_StockTA { get; set; }
        string U_StockTFOA { get; set; }
        string U_StockTVOA { get; set; }
        string U_QueueTVA { get; set; }
        string U_QueueTFOVA { get; set; }
        string U_QueueTVOVA { get; set; }
        string U_SetupTVA { get; set; }
        string U_SetupTFOVA { get; set; }
        string U_SetupTVOVA { get; set; }
        string U_RunTVA { get; set; }
        string U_RunTFOVA { get; set; }
        string U_RunTVOVA { get; set; }
        string U_StockTVA { get; set; }
        string U_StockTFOVA { get; set; }
        string U_StockTVOVA { get; set; }

        string U_WIP { get; set; }

        string U_WipOffPlAc { get; set; }
        string U_ResOffPlAc { get; set; }
    }
}
