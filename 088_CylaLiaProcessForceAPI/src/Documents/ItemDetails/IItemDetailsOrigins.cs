/*
 * Describes one origin row of an item details record: a child bean, enumerable over its own type,
 * holding a single country code besides its ignored system columns.
 */
using System;
using System.Collections.Generic;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_IDT12_CODE")]
    public interface IItemDetailsOrigins : IUDOChildBean, IEnumerable<IItemDetailsOrigins>
    {
        #region System Properties
        [AppEnginePropertyIgnore]
        String Code { get; }
        [AppEnginePropertyIgnore]
        int LineId { get; }
        [AppEnginePropertyIgnore]
        String Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        #endregion

        #region User Defined Properties
        /// <summary>
        /// U_CountryCode is the only bound user field, and unlike the other item detail children it
        /// has no Priority attribute.
        /// </summary>
        String U_CountryCode { get; set; }
        #endregion
    }
}
