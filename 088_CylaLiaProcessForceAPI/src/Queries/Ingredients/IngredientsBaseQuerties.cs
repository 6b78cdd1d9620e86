/*
 * Runs the ingredient daily-values command and returns its raw recordset, acting as the shared
 * base that both ingredient query classes inherit unchanged.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Ingredients;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;

namespace CylaLia.ProcessForce.API.Queries.Ingredients
{

    [Log(AttributeExclude = true)]
    [Log(AttributeExclude = false, AttributeTargetElements = MulticastTargets.Method, AttributeTargetMemberAttributes = MulticastAttributes.Assembly | MulticastAttributes.AnyVisibility)]
    public class IngredientsBaseQuerties
    {
        public CTRecordset GetIngredientDailyValues(string Token)
        {
            QueryManager qm = new QueryManager();
            // The SQL text comes from the ingredients resource set under this key, so changing the
            // query means editing that resource.
            string commandText = IngredientsQueryResourceManager.GetResurce("GetIngredientDailyValues");
            qm.CommandText = commandText;

            CTRecordset rs = qm.Execute(Token);
            return rs;
        }
    }
}
