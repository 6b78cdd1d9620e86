/*
 * Declares one attachment row of a maintainable item, reached from IMaintainableItem through its
 * Attachments property, holding a file's full path, path, file name and attachment date.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem
{
    using System;
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;

    /// <summary>
    /// Unlike the other maintainable-item row interfaces in this namespace, this one carries no
    /// AppEngineUDOChildBean attribute.
    /// </summary>
    public interface IAttachment : IUDOChildBean, IEnumerable<IAttachment>
    {
        /// <summary>
        /// Code, LineId, Object and LogInst can be read but not set through this interface, and
        /// none of them is tagged AppEnginePropertyIgnore.
        /// </summary>
        string Code { get; }

        Int32 LineId { get; }

        String Object { get; }

        Int32 LogInst { get; }

        #region Properties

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

        string U_Path { get; set; }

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
