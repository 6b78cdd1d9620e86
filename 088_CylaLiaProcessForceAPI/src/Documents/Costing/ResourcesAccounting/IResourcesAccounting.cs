/*
 * Describes a resource accounting record as an AppEngine UDO bean bound to table @CT_PF_ORAC. It
 * carries identity and audit fields, version stamps, a list of strings, and one child collection
 * of account rows exposed through Accounts.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    [AppEngineUDOBean(
        Ignore = false,
        ObjectType = "ResourcesAccounting",
        TableName = "@CT_PF_ORAC",
        ObjectCode = "CT_PF_ORAC",
        UDOVersion = "UDO_10")]
    public interface IResourcesAccounting : IUDOBean
    {
        /// <summary>
        /// Code is the master key and, unlike the audit fields, has a setter.
        /// </summary>
        [AppEnginePropertyAttribute(IsMasterKey =true)]
        string Code { get; set; }
        string Name { get; set; }
        int DocEntry {get;}
        string Canceled {get;}
        string Object {get;}
        int LogInst {get;}
        int UserSign {get;}
        string Transfered {get;}
        /// <summary>
        /// The four timestamps and DataSource carry the ignore attribute, so AppEngine property
        /// mapping skips them. The other read-only fields have no such attribute.
        /// </summary>
        [AppEnginePropertyIgnore()]
        DateTime CreateDate {get;}
        [AppEnginePropertyIgnore()]
        DateTime CreateTime {get;}
        [AppEnginePropertyIgnore()]
        DateTime UpdateDate {get;}
        [AppEnginePropertyIgnore()]
        DateTime UpdateTime {get;}
        [AppEnginePropertyIgnore()]
        string DataSource {get;}
        string U_PFVersion {get;set;}
        string U_PFDBVersion {get;set;}
        List<String> AccountCFLIdList { get; set; }

        IResourcesAccountingAccounts Accounts { get; set; }
    }
}
