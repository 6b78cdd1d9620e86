/*
 * Declares one row of the property filter list reached through
 * IBulkChangeScenario.FilterProperties, enumerable over its own type. Each row pairs a property
 * code with a YesNoType selection flag.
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
    public interface IBulkChangeScenarioFilterProperties : IUDOChildBean, IEnumerable<IBulkChangeScenarioFilterProperties>, IEnumerable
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

        string U_PropertyCode
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the YesNoType flags on the bulk-change line interfaces, this one declares no
        /// DefaultValue.
        /// </summary>
        YesNoType U_Selected
        {
            get;
            set;
        }

        #endregion

    }
}
