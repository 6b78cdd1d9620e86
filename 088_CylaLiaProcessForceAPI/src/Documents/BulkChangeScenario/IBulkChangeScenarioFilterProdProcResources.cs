/*
 * Declares one row of the resource filter list reached through
 * IBulkChangeScenario.FilterResources. Beyond four read-only members marked
 * AppEnginePropertyIgnore, it holds a single settable resource code.
 */
namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    #region Usings

    using System.Collections;
    using System.Collections.Generic;

    using AppEngine.DataAnnotations;

    using Core;

    #endregion

    [AppEngineUDOChildBean()]
    public interface IBulkChangeScenarioFilterProdProcResources : IUDOChildBean, IEnumerable<IBulkChangeScenarioFilterProdProcResources>, IEnumerable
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

        /// <summary>
        /// Has the same name and string type as U_RscCode on IBulkChangeResources, though this one
        /// carries no Priority setting.
        /// </summary>
        string U_RscCode
        {
            get;
            set;
        }
        #endregion

    }
}
