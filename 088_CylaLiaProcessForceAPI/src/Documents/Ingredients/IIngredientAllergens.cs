/*
 * Declares one allergen row on an ingredient, a child bean with object code
 * CT_PF_IngredientAllergen that enumerates its own type.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [AppEngineUDOChildBean(
        ObjectCode = "CT_PF_IngredientAllergen")]
    public interface IIngredientAllergens : IUDOChildBean, IEnumerable<IIngredientAllergens>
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
        /// U_AlgCode is the row's only writable field and is marked Required. The four ignored
        /// properties above it are read-only.
        /// </summary>
        [AppEnginePropertyAttribute(Required = true)]
        string U_AlgCode {get;set;}
    }
}
