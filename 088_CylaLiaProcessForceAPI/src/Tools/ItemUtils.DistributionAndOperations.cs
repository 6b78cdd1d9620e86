/*
 * Checks that each code in a caller-supplied list exists in a database table, for distribution
 * rules, resources and operations, and returns a Result holding one translated error per code not
 * found. The three methods share one path: an empty list returns at once, otherwise the table's
 * code column is queried with an IN filter built from the distinct codes, the returned codes are
 * copied into a list, and each input code is compared against that list.
 */
namespace CylaLia.ProcessForce.API.Tools
{
  using CylaLia.Core.DI.Database;
  using CylaLia.Core.Exceptions;
  using CylaLia.Core.Translations;

  using System.Collections.Generic;
  using System.Linq;

  public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
  {
    public static Result ValidateDistributionRules(string token, IEnumerable<string> distrulesList)
    {
    
      // An empty list returns a Result with no errors before any query is built, so no IN filter
      // is made from an empty set.
      if (!distrulesList.Any())
        return new Result();

      var qm = new QueryManager();

      qm.SimpleTableName = "OOCR";
      qm.SetSimpleResultFields(new[] { "OcrCode" });
      var validDistRuls = new List<string>();
      // Distinct keeps duplicates out of the IN filter; the loop reads the first field of each row
      // and calls MoveNext to advance.
      using (var rs = qm.ExecuteSimpleParameters(token, new[] { QueryManager.GenerateSqlInStatment(distrulesList.Distinct()) }))
        for (int i = 0; i < rs.RecordCount; i++)
        {
          validDistRuls.Add(rs.Fields.Item(0).Value);
          rs.MoveNext();
        }

      var result = new Result();
      // This walks the original list rather than the distinct set, so a missing code passed twice
      // adds two errors; the match is case-sensitive.
      foreach (var p in distrulesList)
        if (!validDistRuls.Any(pu => pu.Equals(p, System.StringComparison.InvariantCulture)))
          result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_DistributionRuleDoesNotExists", p)));

      return result;


    }

    public static Result ValidateResources(string token, IEnumerable<string> resources)
    {

      if (!resources.Any())
        return new Result();

      var qm = new QueryManager();

      qm.SimpleTableName = "@CT_PF_ORSC";
      qm.SetSimpleResultFields(new[] { "U_RscCode" });
      var validResources = new List<string>();
      using (var rs = qm.ExecuteSimpleParameters(token, new[] { QueryManager.GenerateSqlInStatment(resources.Distinct()) }))
        for (int i = 0; i < rs.RecordCount; i++)
        {
          validResources.Add(rs.Fields.Item(0).Value);
          rs.MoveNext();
        }

      var result = new Result();
      // Same matching rule as for distribution rules.
      foreach (var s in resources)
        if (!validResources.Any(pu => pu.Equals(s, System.StringComparison.InvariantCulture)))
          result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_ResourceDoesNotExists", s)));

      return result;


    }
    
    public static Result ValidateOperations(string token, IEnumerable<string> operations)
    {

      if (!operations.Any())
        return new Result();

      var qm = new QueryManager();

      qm.SimpleTableName = "@CT_PF_OOPR";
      qm.SetSimpleResultFields(new[] { "U_OprCode" });
      var validOperations = new List<string>();
      using (var rs = qm.ExecuteSimpleParameters(token, new[] { QueryManager.GenerateSqlInStatment(operations.Distinct()) }))
        for (int i = 0; i < rs.RecordCount; i++)
        {
          validOperations.Add(rs.Fields.Item(0).Value);
          rs.MoveNext();
        }

      var result = new Result();
      // Same matching rule as for distribution rules.
      foreach (var s in operations)
        if (!validOperations.Any(pu => pu.Equals(s, System.StringComparison.InvariantCulture)))
          result.Add(new Error(Translation.GetTranslatedMessage("CT_PF_OperationDoesNotExists", s)));

      return result;


    }

  }

}
