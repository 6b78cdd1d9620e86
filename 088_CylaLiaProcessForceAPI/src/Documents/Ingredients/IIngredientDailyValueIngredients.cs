/*
 * Declares daily value rows, a child bean that enumerates its own type and pairs an ingredient
 * code with a value, a unit and remarks.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;


namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [AppEngineUDOChildBean(
        ObjectCode = "CT_PF_IdgDayValIgd")]
    public interface IIngredientDailyValueIngredients : IUDOChildBean, IEnumerable<IIngredientDailyValueIngredients>
    {      
        [AppEnginePropertyIgnore()]
        string Code {get;}
        /// <summary>
        /// Only Code is ignored here. LineId, Object and LogInst have no ignore attribute, unlike
        /// the other ingredient child beans.
        /// </summary>
        int LineId {get;}
        string Object {get;}
        int LogInst {get;}
        string U_IdgCode {get;set;}
        /// <summary>
        /// U_DailyValue is a double, the only numeric field on the row.
        /// </summary>
        double U_DailyValue {get;set;}
        string U_Uom {get;set;}
        string U_Remarks {get;set;}
    }
}
