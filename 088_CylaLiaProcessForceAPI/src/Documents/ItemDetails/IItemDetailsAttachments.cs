/*
 * Describes one attachment row of the item details document. Each row is a child bean that is also
 * enumerable over its own type and carries a line id plus the attachment's full path, directory
 * path, file name and date.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    /// <summary>
    /// Unlike the other item detail children, this one binds by the parent's object code with an
    /// explicit table name, and its system properties are not marked AppEnginePropertyIgnore.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_ItemDetails", TableName = "CT_PF_IDT2")]
    public interface IItemDetailsAttachments : IUDOChildBean, IEnumerable<IItemDetailsAttachments>
    {
        #region System Properties
        String Code { get; }
        int LineId { get; }
        String Object { get; }
        int LogInst { get; }
        #endregion

        #region User Defined Properties
        String U_FullPath { get; set; }
        String U_AttPath { get; set; }
        String U_AttFileName { get; set; }
        DateTime U_AttDate { get; set; }
        #endregion
    }
}
