/*
 * Collects the manufacturing orders above a given order by following two parent links: rows in
 * @CT_PF_OMAR keyed by child DocEntry, and the U_ParentMorDocEntry field on the order header in
 * @CT_PF_OMOR. Each parent found is added, and then the walk recurses from that parent. The last
 * method seeds its list with the current DocEntry and removes duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using System.Data;
using CylaLia.AppEngine.Integration;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
  internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask, IDoc
  {
    /// <summary>
    /// Returns (parent DocEntry, depth) pairs, with every relation-table parent listed before the
    /// header parent.
    /// </summary>
    public List<Tuple<int, int>> GetFirstMorInExtendedRelationsTreeRecursive(int currentMorDocEntry, int deepLevel)
    {
      var result = new List<Tuple<int, int>>();
      var queryManager = new QueryManager();
      queryManager.SimpleTableName = "@CT_PF_OMAR";
      queryManager.SetSimpleResultFields(new string[] { "U_ParentDocEntry" });
      queryManager.SetSimpleWhereFields(new string[] { "U_ChildDocEntry" });
      using (var rs = queryManager.ExecuteSimpleParameters(Token, currentMorDocEntry))
      {
        for (int i = 0; i < rs.RecordCount; i++)
        {
          int udfValue = -1;
          // A value that fails to parse leaves 0, so the check below skips it.
          int.TryParse(rs.Fields.Item("U_ParentDocEntry").Value.ToString(), out udfValue);
          if (udfValue > 0)
          {
            result.Add(new Tuple<int, int>(udfValue, deepLevel));
            // The depth grows by one per step: called with 1, a direct parent is tagged 1 and its
            // own parent 2.
            result.AddRange(GetFirstMorInExtendedRelationsTreeRecursive(udfValue, deepLevel + 1));
          }
          rs.MoveNext();
        }
      }

      // The header's own parent link is read separately, so a parent reached through both sources
      // appears twice.
      var queryManagerQ = new QueryManager();
      queryManagerQ.SimpleTableName = "@CT_PF_OMOR";
      queryManagerQ.SetSimpleWhereFields(new string[] { "DocEntry" });
      queryManagerQ.SetSimpleResultFields(new string[] { "DocEntry", "U_ParentMorDocEntry" });

      using (var rsQ = queryManagerQ.ExecuteSimpleParameters(Token, currentMorDocEntry))
      {
        // A DocEntry with no header row adds nothing from this source.
        if (rsQ.RecordCount > 0)
        {
          var ParentMorDocEntry = rsQ.Fields.Item("U_ParentMorDocEntry").Value;
          var DocEntry = rsQ.Fields.Item("DocEntry").Value;
          if (ParentMorDocEntry > 0)
          {
            result.Add(new Tuple<int, int>(ParentMorDocEntry, deepLevel));
            result.AddRange(GetFirstMorInExtendedRelationsTreeRecursive(ParentMorDocEntry, deepLevel + 1));
          }
        }
      }
      return result;
    }

    public List<ManufacturingOrder> GetParentsRecursively()
    {
      List<ManufacturingOrder> list = new List<ManufacturingOrder>();
      // Parents only gates the walk; the items walked come from GetExtendedRelationsParents.
      if (this.Parents != null && this.Parents.Count > 0)
      {
        foreach (var parent in this.GetExtendedRelationsParents().Select(p => p as ManufacturingOrder).ToList())
        {
          list.Add(parent);
          // Depth-first: each parent is followed directly by all of its ancestors.
          list.AddRange(parent.GetParentsRecursively());
        }
      }
      return list;
    }

    /// <summary>
    /// Returns the current mor together with the mors connected to it.
    /// </summary>
    /// <returns>List of all mors that are connected with current one</returns>
    public List<int> GetListOfMorsWithAllRelationsToCurrentMor()
    {
      // An order that is not yet saved has no relations, so the list is empty.
      if (DocEntry == 0)
        return new List<int>();

      var result = new List<int>();
      result.Add(DocEntry);
      GetListOfMorsWithAllRelationsToCurrentMor(DocEntry, ref result);
      // Distinct keeps first occurrences, so the current DocEntry stays first.
      return result.Distinct().ToList();
    }
  }
}
