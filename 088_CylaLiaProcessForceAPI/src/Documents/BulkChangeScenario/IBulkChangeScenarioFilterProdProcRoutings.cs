/*
 * Declares one row of the routing filter list reached through IBulkChangeScenario.FilterRoutings.
 * Beyond four read-only members marked AppEnginePropertyIgnore, it holds a single settable routing
 * code.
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
    public interface IBulkChangeScenarioFilterProdProcRoutings : IUDOChildBean, IEnumerable<IBulkChangeScenarioFilterProdProcRoutings>, IEnumerable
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
        /// Has the same name and string type as U_RtgCode on IBulkChangeRoutings and
        /// IBulkChangeResources.
        /// </summary>
        string U_RtgCode
        {
            get;
            set;
        }

        #endregion

    }
}
