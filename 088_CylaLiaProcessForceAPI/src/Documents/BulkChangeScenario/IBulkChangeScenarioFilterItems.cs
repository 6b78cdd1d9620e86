/*
 * Declares one row of the item filter list reached through IBulkChangeScenario.FilterItems,
 * enumerable over its own type. Each row pairs a ManufacturingComponentType with an item code.
 */
namespace CylaLia.ProcessForce.API.Documents.BulkChangeScenario
{
    #region Usings

    using System.Collections;
    using System.Collections.Generic;

    using AppEngine.DataAnnotations;

    using Core;

    using Enumerators;

    #endregion

    [AppEngineUDOChildBean()]
    public interface IBulkChangeScenarioFilterItems : IUDOChildBean, IEnumerable<IBulkChangeScenarioFilterItems>, IEnumerable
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

        ManufacturingComponentType U_ComponentType
        {
            get;
            set;
        }

        /// <summary>
        /// Carries Priority 2, the only explicit priority in this interface.
        /// </summary>
        [AppEngineProperty(Priority = 2)]
        string U_ItemCode
        {
            get;
            set;
        }

        #endregion

    }
}
