/*
 * Declares one attachment row of a maintenance order, bound to child object code CT_PF_MTR5_CODE.
 * It has the same four settable fields as the maintainable-item IAttachment: full path, path, file
 * name and attachment date.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    using System;
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;

    /// <summary>
    /// Shares its name with the maintainable-item IAttachment, but the two live in different
    /// namespaces, so a file that imports both namespaces must qualify one of them.
    /// </summary>
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MTR5_CODE")]
    public interface IAttachment : IUDOChildBean, IEnumerable<IAttachment>
    {
        #region Properties

        /// <summary>
        /// The header is DocEntry, LineId, VisOrder, Object and LogInst, all get-only and tagged
        /// AppEnginePropertyIgnore. The maintainable-item version instead has Code and no tags.
        /// </summary>
        [AppEnginePropertyIgnore]
        Int32 DocEntry { get; }

        [AppEnginePropertyIgnore]
        Int32 LineId { get; }
        
        [AppEnginePropertyIgnore]
        Int32 VisOrder { get; }

        [AppEnginePropertyIgnore]
        String Object { get; }

        [AppEnginePropertyIgnore]
        Int32 LogInst { get; }

        #region UDF

        #region FullPath
        /// <summary>
        /// UDF name: U_FullPath
        /// </summary>
        string U_FullPath { get; set; }
        #endregion

        #region Path
        /// <summary>
        /// UDF name: U_Path
        /// </summary>
        string U_Path{ get; set; }
        #endregion

        #region FileName
        /// <summary>
        /// UDF name: U_FileName
        /// </summary>
        string U_FileName { get; set; }
        #endregion

        #region AttachmentDate
        /// <summary>
        /// UDF name: U_AttDate
        /// </summary>
        DateTime U_AttDate { get; set; }
        #endregion

        #endregion

        #endregion
    }
}
