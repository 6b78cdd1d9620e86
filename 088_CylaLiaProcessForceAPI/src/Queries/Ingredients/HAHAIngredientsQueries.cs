/*
 * An empty ingredients query class that takes all its query logic, GetIngredientDailyValues
 * included, from IngredientsBaseQuerties and offers it as IIngredientsQueries.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Queries.ItemDetails.Models;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;

namespace CylaLia.ProcessForce.API.Queries.Ingredients
{
    [Log(AttributeExclude = true)]
    [Log(AttributeExclude = false, AttributeTargetElements = MulticastTargets.Method, AttributeTargetMemberAttributes = MulticastAttributes.Assembly | MulticastAttributes.AnyVisibility)]
    public class HAHAIngredientsQueries : IngredientsBaseQuerties, IIngredientsQueries
    {
    }
}
