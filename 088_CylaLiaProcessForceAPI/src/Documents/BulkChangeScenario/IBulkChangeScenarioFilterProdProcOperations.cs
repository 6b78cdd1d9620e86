/*
 * Declares one row of the operation filter list reached through
 * IBulkChangeScenario.FilterOperations. Beyond four read-only members marked
 * AppEnginePropertyIgnore, it holds a single settable operation code.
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
    public interface IBulkChangeScenarioFilterProdProcOperations : IUDOChildBean, IEnumerable<IBulkChangeScenarioFilterProdProcOperations>, IEnumerable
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
        /// Has the same name and string type as U_OprCode on IBulkChangeResources, so filter values
        /// and resource line values compare directly.
        /// </summary>
        string U_OprCode
        {
            get;
            set;
        }

        #endregion

    }
}
