/*
 * An empty ingredients query class that inherits GetIngredientDailyValues from
 * IngredientsBaseQuerties to satisfy IIngredientsQueries, with PostSharp logging aimed at its
 * methods.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;

namespace CylaLia.ProcessForce.API.Queries.Ingredients
{
    [Log(AttributeExclude = true)]
    [Log(AttributeExclude = false, AttributeTargetElements = MulticastTargets.Method, AttributeTargetMemberAttributes = MulticastAttributes.Assembly | MulticastAttributes.AnyVisibility)]
    public class SQLIngredientsQueries : IngredientsBaseQuerties, IIngredientsQueries
    {
    }
}
