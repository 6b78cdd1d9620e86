/*
 * Declares one activity row of a maintenance order with seven settable string fields: activity id,
 * card code, action type, contact type, contact subject, priority and details.
 */
namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder
{
    using System;
    using System.Collections.Generic;
    using CylaLia.AppEngine.DataAnnotations;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;

    /// <summary>
    /// Names its base interface by its full namespace, CylaLia.ProcessForce.API.Core.IUDOChildBean,
    /// which is the same type the other files reach through a using directive. It carries no
    /// child-bean attribute, unlike IAttachment and IChecklist in this namespace.
    /// </summary>
    public interface IActivity : CylaLia.ProcessForce.API.Core.IUDOChildBean, IEnumerable<IActivity>
    {
        #region Properties

        /// <summary>
        /// Maintenance-order rows put DocEntry and VisOrder in their header where maintainable-item
        /// rows put Code. All five header values here are get-only.
        /// </summary>
        [AppEnginePropertyIgnore]
        Int32 DocEntry { get; }
        [AppEnginePropertyIgnore]
        Int32 LineId { get; }

        [AppEnginePropertyIgnore]
        Int32 VisOrder { get; }

        /// <summary>
        /// AppEnginePropertyIgnoreAttribute is the full name of the attribute written as
        /// AppEnginePropertyIgnore elsewhere, because C# lets the Attribute suffix be dropped.
        /// </summary>
        [AppEnginePropertyIgnoreAttribute]
        String Object { get; }

        [AppEnginePropertyIgnore]
        Int32 LogInst { get; }

        #region UDF

        #region ActivityId

        /// <summary>
        /// UDF name: U_ActivityId
        /// </summary>
        string U_ActivityId { get; set; }
        #endregion

        #region CardCode

        /// <summary>
        /// UDF name: U_CardCode
        /// </summary>
        string U_CardCode { get; set; }
        #endregion

        #region ActionType

        /// <summary>
        /// UDF name: U_ActionType
        /// </summary>
        string U_ActionType { get; set; }
        #endregion

        #region ContactType

        /// <summary>
        /// UDF name: U_ContactType
        /// </summary>
        string U_ContactType { get; set; }
        #endregion

        #region ContactSubject

        /// <summary>
        /// UDF name: U_ContactSubject
        /// </summary>
        string U_ContactSubject { get; set; }
        #endregion

        #region Priority

        /// <summary>
        /// UDF name: U_Priority
        /// </summary>
        string U_Priority { get; set; }
        #endregion

        #region Details

        /// <summary>
        /// UDF name: U_Details
        /// </summary>
        string U_Details { get; set; }

        #endregion


        #endregion

        #endregion
    }
}
