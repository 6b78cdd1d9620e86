using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Queries.Ingredients
{
    public interface IIngredientsQueries
    {
        /// <summary>
        /// The ingredient daily values query, whose SQL comes from the file path named in the
        /// AppEngineQuery attribute.
        /// </summary>
        [AppEngineQuery(QueryPath = @"Ingredients\GetIngredientDailyValues.sql")]
        CTRecordset GetIngredientDailyValues(string Token);
    }
}
