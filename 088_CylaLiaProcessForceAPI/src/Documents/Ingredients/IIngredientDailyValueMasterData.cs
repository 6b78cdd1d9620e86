/*
 * Declares the ingredient daily-value master data contract as a UDO bean that exposes a readable
 * and writable Ingredients member.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;

using CylaLia.Core.DI;


namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    #region Interface IIngredientDailyValueMasterData

    
    partial interface IIngredientDailyValueMasterData : IUDOBean
    {
        IIngredientDailyValueIngredients Ingredients { get; set; }
    }
    #endregion
}
