/*
 * Declares the help configuration bean on table @CT_PF_OHCF. It links a form type and item unique
 * id to a help file path, alongside the usual identity, audit and version fields.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.HelpConfig
{
    [AppEngineUDOBean(
        Ignore = false,
        ObjectType = "HelpConfig",
        ObjectCode = "CT_PF_HelpConfig",
        TableName = "@CT_PF_OHCF")]
    public interface IHelpConfig : IUDOBean
    {
        [AppEnginePropertyAttribute(IsMasterKey =true)]
        string Code {get;}
        string Name {get;}
        int DocEntry {get;}
        string Canceled {get;}
        string Object {get;}
        int LogInst {get;}
        int UserSign {get;}
        string Transfered {get;}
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

        string U_FormType {get;set;}
        string U_ItemUniqueId {get;set;}
        string U_HelpFilePath {get;set;}

        /// <summary>
        /// The parameters match U_FormType and U_ItemUniqueId in name and type. The result is a
        /// bool, not a key or a bean.
        /// </summary>
        bool GetByFormTypeItemUid(string formType, string itemUniqueId);
    }
}
