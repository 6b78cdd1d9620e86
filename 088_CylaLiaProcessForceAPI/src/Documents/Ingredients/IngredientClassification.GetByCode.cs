/*
 * Finds the classification whose U_Code equals the given code, then loads it through GetByKey
 * using the matching row's Code value.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientClassification : UDOBean, IIngredientClassification
    {
        public int GetByCode(string code)
        {
            var r = new QueryManager();
            r.SimpleTableName = "@CT_PF_OICS";
            r.SetSimpleResultFields(new[] { "Code" });
            r.SetSimpleWhereFields(new[] { "U_Code" });
            // Returns -1 when no row matches; otherwise passes on whatever GetByKey returns.
            using (var data = r.ExecuteSimpleParameters(Token, code))
                return data.RecordCount == 0 ? -1 : GetByKey(data.Fields.Item("Code").Value);
        }
    }
}
