/*
 * Declares one routing line of a bulk-change scenario, reached through
 * IBulkChangeScenario.Routings. Like IBulkChangeResources, it is a child bean enumerable over its
 * own type. It repeats the same U_BC block: base line, BOM code, item, revision, changed fields
 * and three YesNo flags. It holds no logic.
 */
namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    #region Usings

    using System;
    using System.Collections;
    using System.Collections.Generic;

    using AppEngine.DataAnnotations;

    using Core;

    using Enumerators;

    #endregion

    [AppEngineUDOChildBean()]
    public interface IBulkChangeRoutings : IUDOChildBean, IEnumerable<IBulkChangeRoutings>, IEnumerable, IBulkChangeChilds
    {

        #region Properties

        [AppEnginePropertyIgnore]
        string Code
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int LineId
        {
            get;
        }

        [AppEnginePropertyIgnore]
        string Object
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int LogInst
        {
            get;
        }
        int U_BCBaseLineNum { get; set; }
        string U_BCBOMCode { get; set; }
        string U_BCBOMItemCode { get; set; }
        string U_BCBOMRevision { get; set; }
        string U_BCNewRtgCode { get; set; }
        string U_BCChangedFields { get; set; }
        string DS_NewRoutingName { get; }
        /// <summary>
        /// DefaultValueAttribute records No as metadata only; nothing in the interface assigns it.
        /// </summary>
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        YesNoType U_BCSelected { get; set; }
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        YesNoType U_BCIsNew { get; set; }
        [System.ComponentModel.DefaultValue(YesNoType.No)]
        YesNoType U_BCToDelete { get; set; }


        string U_RtgCode { get; set; }
        string U_IsDefault { get; set; }
        string U_IsRollUpDefault { get; set; }
        int U_NextRtgOprCode { get; }
        string U_TechInstructions { get; set; }
        /// <summary>
        /// U_ValidF and U_ValidT are full DateTime values, so any time part they carry takes part
        /// in comparisons.
        /// </summary>
        DateTime U_ValidF { get; set; }
        DateTime U_ValidT { get; set; }
        string U_Remarks { get; set; }
        /// <summary>
        /// RtgNameDS has no setter, unlike U_RtgCode, so it cannot be changed through this
        /// interface.
        /// </summary>
        string RtgNameDS { get; }

        #endregion

    }
}
