/*
 * Declares classification rows on an ingredient, a child bean with object code
 * CT_PF_IngredientClass that enumerates its own type.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [AppEngineUDOChildBean(
        ObjectCode = "CT_PF_IngredientClass")]
    public interface IIngredientClassifications : IUDOChildBean, IEnumerable<IIngredientClassifications>
    {
        [AppEnginePropertyIgnore()]
        string Code {get;}
        [AppEnginePropertyIgnore()]
        int LineId {get;}
        [AppEnginePropertyIgnore()]
        string Object {get;}
        [AppEnginePropertyIgnore()]
        int LogInst {get;}
        /// <summary>
        /// U_ClassCode is the only writable field and is marked Required.
        /// </summary>
        [AppEnginePropertyAttribute(Required = true)]
        string U_ClassCode {get;set;}

        /// <summary>
        /// ClassificationName is read-only, lacks the U_ prefix, and sits beside the stored code.
        /// </summary>
        string ClassificationName { get; }
    }
}
