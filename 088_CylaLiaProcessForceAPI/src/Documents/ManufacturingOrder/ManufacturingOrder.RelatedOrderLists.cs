/*
 * Walks parent–child links between manufacturing orders, read from scheduling relation queries, to
 * collect every order reachable from a starting DocEntry. Two recursive walkers share a
 * caller-supplied list that serves as both the result and the visited set, so each entry is
 * expanded at most once and cycles end. One walker reads all relations and skips rows with a zero
 * on either side; the other reads extended relations, and a public wrapper seeds it with the
 * current order and then drops that order from the result.
 */
using CylaLia.ProcessForce.API.Core;
using static CylaLia.ProcessForce.API.Queries.Query;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using Newtonsoft.Json;
using StructureMap;
using System;
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder
    {
        /// <summary>
        /// Depth-first walk. The caller should usually add docEntry to the list first; otherwise it
        /// can be added when the walk reaches it again through a related order.
        /// </summary>
        public void GetListOfMorsWithAllRelationsToCurrentMor(int docEntry, ref List<int> relativeDocEntriesList)
        {
            using (CTRecordset allSchedRecordset = Queries.Query.SchedulingQueries.GetAllRelations(Token, docEntry))
            {
                for (int i = 0; i < allSchedRecordset.RecordCount; i++)
                {
                    // The -1 defaults never survive, because a failed TryParse sets the out value
                    // to 0.
                    int parentDocEntry = -1;
                    int childDocEntry = -1;
                    Int32.TryParse(allSchedRecordset.Fields.Item("U_ChildDocEntry").Value.ToString(), out childDocEntry);
                    Int32.TryParse(allSchedRecordset.Fields.Item("U_ParentDocEntry").Value.ToString(), out parentDocEntry);

                    // A zero on either side means a missing or unparsable link, so the row is
                    // skipped.
                    if (childDocEntry != 0 && parentDocEntry != 0)
                    {
                        // Only the side opposite the visited order is followed. For example,
                        // visiting 5 with a row of child 5 and parent 3 adds 3 and then walks from
                        // 3.
                        if (docEntry == childDocEntry && !relativeDocEntriesList.Contains(parentDocEntry))
                        {
                            relativeDocEntriesList.Add(parentDocEntry);
                            GetListOfMorsWithAllRelationsToCurrentMor(parentDocEntry, ref relativeDocEntriesList);

                        }
                        else if (docEntry == parentDocEntry && !relativeDocEntriesList.Contains(childDocEntry))
                        {
                            relativeDocEntriesList.Add(childDocEntry);
                            GetListOfMorsWithAllRelationsToCurrentMor(childDocEntry, ref relativeDocEntriesList);
                        }
                    }
                    // The recursive call opens its own recordset, so this cursor still advances
                    // through its own rows.
                    allSchedRecordset.MoveNext();
                }
            }
        }

        public List<int> GetListOfMorsWithExtendedRelationsToCurrentMor()
        {
            List<int> relativeDocEntriesList = new List<int>();
            // Seeding with DocEntry marks it as visited, so the walk never adds it or expands it
            // again.
            relativeDocEntriesList.Add(DocEntry);
            GetListOfMorsWithRelationsToCurrentMor(DocEntry, ref relativeDocEntriesList);
            // Removing the seed leaves only the related orders. The Contains checks already keep
            // entries unique, so Distinct only repeats that guard.
            relativeDocEntriesList.Remove(DocEntry);
            return relativeDocEntriesList.Distinct().ToList();
        }

        public void GetListOfMorsWithRelationsToCurrentMor(int docEntry,ref List<int> relativeDocEntriesList)
        {

            // Unlike the other walker, there is no zero check here. A field that fails to parse
            // becomes 0 and can be added and walked like any other DocEntry.
            using (CTRecordset currentDocSchedRecordset = Queries.Query.SchedulingQueries.GetExtendedRelations(Token, docEntry.ToString()))
            {
                for (int i = 0; i < currentDocSchedRecordset.RecordCount; i++)
                {
                    int parentDocEntry = -1;
                    int childDocEntry = -1;
                    Int32.TryParse(currentDocSchedRecordset.Fields.Item("U_ChildDocEntry").Value.ToString(), out childDocEntry);
                    Int32.TryParse(currentDocSchedRecordset.Fields.Item("U_ParentDocEntry").Value.ToString(), out parentDocEntry);

                    if (docEntry == childDocEntry && !relativeDocEntriesList.Contains(parentDocEntry))
                    {
                        relativeDocEntriesList.Add(parentDocEntry);
                        GetListOfMorsWithRelationsToCurrentMor(parentDocEntry, ref relativeDocEntriesList);

                    }
                    else if (docEntry == parentDocEntry && !relativeDocEntriesList.Contains(childDocEntry))
                    {
                        relativeDocEntriesList.Add(childDocEntry);
                        GetListOfMorsWithRelationsToCurrentMor(childDocEntry, ref relativeDocEntriesList);
                    }

                    currentDocSchedRecordset.MoveNext();
                }
            }
        }
    }
}
